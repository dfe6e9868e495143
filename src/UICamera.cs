/*
 * GetCorners builds the view rectangle at the given distance in camera space. It then applies only
 * the camera's x and then y Euler rotation, and adds its position to get world corners.
 */
using System;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    //相机视野在distance处的四个世界坐标角：0左下 1左上 2右上 3右下
    public Vector3[] GetCorners(float distance)
    {
        Camera cam = GetComponent<Camera>();
        // h is half the view height: fieldOfView 60 at distance 10 gives about 5.77, and aspect
        // 1.78 makes w about 10.28.
        float h = distance * (float)Math.Tan(cam.fieldOfView * Math.PI / 360), w = h * cam.aspect;
        Vector3[] corners = { new Vector3(-w, -h, distance), new Vector3(-w, h, distance), new Vector3(w, h, distance), new Vector3(w, -h, distance) };
        double x = transform.eulerAngles.x * Math.PI / 180, y = transform.eulerAngles.y * Math.PI / 180;
        for (int i = 0; i < 4; i++)
        {
            Vector3 c = corners[i];
            float cy = (float)(c.y * Math.Cos(x) - c.z * Math.Sin(x)), cz = (float)(c.y * Math.Sin(x) + c.z * Math.Cos(x));//俯仰
            corners[i] = transform.position + new Vector3((float)(c.x * Math.Cos(y) + cz * Math.Sin(y)), cy, (float)(cz * Math.Cos(y) - c.x * Math.Sin(y)));//朝向
        }
        return corners;
    }
}

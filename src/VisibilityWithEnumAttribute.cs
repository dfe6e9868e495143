/*
 * Inspector attribute naming an enum field, a show flag and enum values.
 */
using UnityEngine;

namespace KV
{
    //检视面板：枚举字段为指定值时才显示
    public class VisibilityWithEnumAttribute : PropertyAttribute
    {
        public VisibilityWithEnumAttribute(string enumField, bool show, int[] values) { }
    }
}

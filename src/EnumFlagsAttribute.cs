using UnityEngine;

namespace NowhereProphet
{
    /// <summary>
    /// Marks a flags enum field, so that the inspector lets several values be picked at once.
    /// </summary>
    public class EnumFlagsAttribute : PropertyAttribute
    {
    }
}

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// A custom property attribute to indicate that the target <see cref="Vector4"/>,
    /// <see cref="Vector3"/> or <see cref="Color"/> field is drawn as a color wheel in the
    /// inspector.
    /// </summary>
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
    }
}

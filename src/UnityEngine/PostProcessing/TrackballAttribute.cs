namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// A custom property attribute to indicate that the target <see cref="Vector4"/>,
    /// <see cref="Vector3"/> or <see cref="Color"/> field is drawn as a color wheel in the
    /// inspector.
    /// </summary>
    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// The method used to draw the trackball field.
        /// </summary>
        public readonly string method;

        /// <summary>
        /// Use this attribute to have your custom <see cref="Vector4"/>,
        /// <see cref="Vector3"/> or <see cref="Color"/> parameters to be drawn as a color wheel in the
        /// inspector.
        /// </summary>
        /// <param name="method">The method used to display the field</param>
        public TrackballAttribute(string method)
        {
            // The method is kept as a string, so a misspelled name is not caught at compile time.
            this.method = method;
        }
    }
}

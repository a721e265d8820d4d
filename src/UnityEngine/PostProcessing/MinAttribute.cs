namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// A custom attribute to define a minimum value for a float field or property and display it as a
    /// slider in the inspector.
    /// </summary>
    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// The minimum property value.
        /// </summary>
        public readonly float min;

        /// <summary>
        /// Adds constraints to a field or property.
        /// </summary>
        /// <param name="min">The minimum value allowed for the target field or property</param>
        public MinAttribute(float min)
        {
            // Only the bound is stored; this class clamps nothing itself.
            this.min = min;
        }
    }
}

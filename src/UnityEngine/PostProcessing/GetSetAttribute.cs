namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// A custom property attribute used to provide custom accessors.
    /// </summary>
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the property.
        /// </summary>
        public readonly string name;

        /// <summary>
        /// Specifies if the field is dirty.
        /// </summary>
        public bool dirty;

        /// <summary>
        /// Adds a custom getter and/or setter for a given property.
        /// </summary>
        /// <param name="name">Name property</param>
        public GetSetAttribute(string name)
        {
            // Only the name is stored; reading it and setting dirty are left to whatever inspects
            // the attribute.
            this.name = name;
        }
    }
}

namespace TouchScript.Layers
{
    /// <summary>
    /// Interface to enable project wide touch filtering for layers.
    /// </summary>
    public interface ILayerDelegate
    {
        /// <summary>
        /// Determines if a touch can be passed from a layer to a target.
        /// </summary>
        /// <param name="layer">Layer.</param>
        /// <param name="touch">Touch.</param>
        bool ShouldReceiveTouch(TouchLayer layer, TouchPoint touch);
    }
}

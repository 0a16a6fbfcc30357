namespace tk2dRuntime
{
	/// <summary>
	/// Interface describing the on-demand updatable sprite collection object.
	/// </summary>
	public interface ISpriteCollectionForceBuild
	{
		/// <summary>
		/// Checks if the object uses this sprite colection.
		/// </summary>
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);

		/// <summary>
		/// Builds the data.
		/// </summary>
		void ForceBuild();
	}
}

using UnityEngine;

namespace tk2dRuntime
{
    /// <summary>
    /// Interface for cooperating with build process
    /// </summary>
    public interface ISpriteCollectionForceBuild
    {
        /// <summary>
        /// Determines whether this instance uses the specified sprite collection.
        /// </summary>
        /// <returns><c>true</c> if this instance uses the specified sprite collection; otherwise, <c>false</c>.</returns>
        /// <param name="spriteCollection">Sprite collection.</param>
        bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
        
        /// <summary>
        /// Force build
        /// </summary>
        void ForceBuild();
    }
    
    
}

/*
 * Contract for objects that report sprite collection use and rebuild on demand.
 */
using UnityEngine;
namespace tk2dRuntime
{
    public interface ISpriteCollectionForceBuild
    {
        bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
        void ForceBuild();
    }
}

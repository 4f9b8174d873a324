/*
 * Enums for tween enabling, disabling and play direction.
 */
using AnimationOrTween;
namespace AnimationOrTween
{
    public enum EnableCondition { DoNothing, EnableThenPlay }
    /// <summary>
    /// Forward is 1, Reverse -1, matching Direction.
    /// </summary>
    public enum DisableCondition { DoNotDisable, DisableAfterForward, DisableAfterReverse = -1 }
    public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

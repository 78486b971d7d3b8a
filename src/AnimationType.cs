/*
 * Eight animation states; each value's integer indexes AssetManager.frames.
 */
namespace MMP1
{
    public enum AnimationType
    {
        IdleRight,
        IdleLeft,
        RunRight,
        RunLeft,
        TakeDamageRight,
        TakeDamageLeft,
        SpellRight,
        SpellLeft
    }
    
}

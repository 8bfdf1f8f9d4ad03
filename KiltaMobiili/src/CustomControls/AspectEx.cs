/*
 * Five scaling modes, AspectFit through None, numbered 0 to 4 by position.
 */
namespace KiltaMobiili.CustomControls
{
    public enum AspectEx
    {
        AspectFit,
        AspectFill,
        Fill, 
		Uniform,
        None
    }
}

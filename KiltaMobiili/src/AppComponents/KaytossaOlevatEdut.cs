/*
 * Three benefit options numbered 1 to 3; zero has no name.
 */
namespace KiltaMobiili.AppComponents
{
    public enum KaytossaOlevatEdut
    {
        LiitonEdut = 1,
        YhdistyksenJaLiitonEdut = 2,
        VainJasenedut = 3
    }
}

/*
 * Lists the supported login kinds, each with a fixed integer value.
 */
namespace ElmeLor
{
    public enum LoginType
    {
        Standard = 0,
        GameCenter = 1,
        FaceBook = 2,
        GooglePlay = 3,
    }
}

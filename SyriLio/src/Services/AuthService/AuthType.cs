/*
 * Selects which authentication the UI and authenticator services perform.
 */
namespace SyriLio.Services.AuthService
{
    public enum AuthType
    {
        E,
        TK,
        MOFU,
        ETKMOFU
    }
}

/*
 * Lists the processes reported through analytics outcome calls, with None as the zero value.
 */
namespace SyriLio.Services
{
    public enum ProcessAction
    {
        None,
        ZaehlerstandAnpassen,
        Anmelden,
        ProfilEditieren,
        AbschlagAendern,
        AbschlagBerechnen,
    }
}

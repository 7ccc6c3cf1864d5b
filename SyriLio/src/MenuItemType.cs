/*
 * Lists the menu entries and the kinds of web container page.
 */
namespace SyriLio
{
	public enum MenuItemType
	{
		CONTACT,
        MAPS,
        OFFERS,
        DATASECURITY,
        IMPRINT,
		LOGIN
	}

    public enum WebContainerPageType
    {
        DASHBOARD,
        E,
        TK,
        MOFU
    }
}

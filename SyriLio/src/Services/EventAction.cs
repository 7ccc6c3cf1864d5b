/*
 * Lists analytics event actions, mostly teaser identifiers, with None as the zero value;
 * SendTeaserEvent takes these values.
 */
namespace SyriLio.Services
{
    public enum EventAction
    {
        None,
        Angebotsteaser_1,
        Angebotsteaser_2,
        Angebotsteaser_3,
        Abschläge_Teaser,
        Zaehler_Teaser,
        Kundendaten_Teaser,
        Umzugs_Teaser,
        Teaser_Ausflugsziele,
        Teaser_Events,
        Teaser_Nachrichten,
        Teaser_Parkplaetze,
        Teaser_Hotspots,
        Teaser_Stromtankstellen,
        Energiekosten_Teaser
    }
}

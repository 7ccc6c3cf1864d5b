/*
 * Lists the brands a hotspot may belong to.
 */
namespace SyriLio.Services.MapsService.Model
{
    public enum HotspotBrand
    {
        SELLALIX,
        swb,
        osnatel,
        SELLALIX_OWL,
        mivotra,
        miralin,
    }
}

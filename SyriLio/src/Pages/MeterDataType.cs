/*
 * Lists the meter kinds whose data can be read: energy, gas or water.
 */
namespace SyriLio.Pages
{
    public enum MeterDataType
    {
        energy,
        gas,
        water
    }
}

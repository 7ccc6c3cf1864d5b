/*
 * Plain data holder pairing a display title and image with a MenuItemType value.
 */
using System;
using Xamarin.Forms;

namespace SyriLio
{
    public class MenuItem
    {
        public string Title { get; set; }
        public ImageSource Image { get; set; }
        public MenuItemType Type { get; set; }
    }
}

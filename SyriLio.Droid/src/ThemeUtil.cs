/*
 * Looks up the runtimeTheme attribute in the context's current theme and, when it resolves to a
 * resource id, sets that theme on the context.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace SyriLio.Droid
{
	public class ThemeUtil
	{
		static readonly TypedValue TYPED_VALUE = new TypedValue ();

		public static void EnsureRuntimeTheme (Context context)
		{
			context.Theme.ResolveAttribute (Resource.Attribute.runtimeTheme, TYPED_VALUE, true);
			if (TYPED_VALUE.ResourceId != 0) {
				context.SetTheme (TYPED_VALUE.ResourceId);
			}
		}
	}
}

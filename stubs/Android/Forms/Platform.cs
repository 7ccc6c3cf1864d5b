// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init (the platform services, Device.Info, the system
// resources, the Application.Properties store, the renderers of [assembly: ExportRenderer] and the
// [assembly: Dependency] services of the app's assemblies, Forms.Context), ColorExtensions.ToAndroid,
// ExportRendererAttribute and the renderers' table (a renderer gives an element its Android view).
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        private static bool initialized;

        public static global::Android.Content.Context Context { get; internal set; }

        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            if (!initialized)
            {
                initialized = true;
                DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
                DependencyService.Register<IDeserializer, Deserializer>();
                Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
                StandIn.Device.ViewParts.Add(PageScreen.Describe);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self)
        {
            return new global::Android.Graphics.Color((int)(255 * self.R), (int)(255 * self.G), (int)(255 * self.B), (int)(255 * self.A));
        }
    }

    /// <summary>A renderer: the Android view that shows an element.</summary>
    internal interface IVisualElementRenderer : IRegisterable
    {
        global::Android.Views.View View { get; }

        void SetElement(VisualElement element);
    }

    internal static class Renderers
    {
        private static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> Table = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

        /// <summary>The element's renderer, made with the context when its type has one registered.</summary>
        internal static IVisualElementRenderer Get(VisualElement element, global::Android.Content.Context context)
        {
            if (!Table.TryGetValue(element, out var renderer))
            {
                renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context);
                renderer?.SetElement(element);
                Table.Add(element, renderer);
            }

            return renderer;
        }
    }
}

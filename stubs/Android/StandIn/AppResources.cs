// Stand-in for the Android resource system (part of the device stand-in): the app's resource ids come from
// its Resource class (a class named Resource with nested Layout and Id classes in an assembly other than this
// one), its files from <AppContext.BaseDirectory>/Resources/ (layout/<name>.xml, menu/<name>.xml,
// values/*.xml), <name> being the constant's name. Layout elements become the stand-in's widgets or the
// app's own view classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace StandIn
{
    internal static class AppResources
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly XNamespace AppNs = "http://schemas.android.com/apk/res-auto";
        /// <summary>The stand-in widget of each layout element, by its name without package (as AppCompat, a TextView
        /// becomes an AppCompatTextView...).</summary>
        private static readonly Dictionary<string, Func<Context, View>> Widgets = new (string, Func<Context, View>)[]
        {
            ("LinearLayout ScrollView NestedScrollView CoordinatorLayout AppBarLayout CardView", c => new ViewGroup(c)),
            ("View ProgressBar Space", c => new View(c)),
            ("FrameLayout", c => new FrameLayout(c)),
            ("RelativeLayout", c => new RelativeLayout(c)),
            ("TextView AppCompatTextView", c => new AppCompatTextView(c)),
            ("Button AppCompatButton", c => new Button(c)),
            ("CheckBox AppCompatCheckBox", c => new AppCompatCheckBox(c)),
            ("ImageView ImageButton AppCompatImageView", c => new AppCompatImageView(c)),
            ("EditText AppCompatEditText TextInputEditText", c => new EditText(c)),
            ("AutoCompleteTextView", c => new AutoCompleteTextView(c)),
            ("Toolbar", c => new Toolbar(c)),
            ("RecyclerView", c => new RecyclerView(c)),
            ("BottomNavigationView", c => new BottomNavigationView(c)),
            ("TextInputLayout", c => new TextInputLayout(c)),
            ("MapView", c => new MapView(c)),
        }.SelectMany(w => w.Item1.Split(' ').Select(name => (name, w.Item2))).ToDictionary(w => w.name, w => w.Item2);

        private static readonly Dictionary<string, Type> ViewTypes = new Dictionary<string, Type>();
        private static Type resource;
        private static readonly Dictionary<string, Dictionary<string, int>> Ids = new Dictionary<string, Dictionary<string, int>>();

        /// <summary>The app's Resource class.</summary>
        private static Type Resource => resource ??= AppTypes().FirstOrDefault(
                t => t.Name == "Resource" && t.GetNestedType("Layout") != null && t.GetNestedType("Id") != null)
            ?? throw new InvalidOperationException("No Resource class with nested Layout and Id classes is loaded.");

        /// <summary>The ids of one nested class of Resource ("Layout", "Id", "Drawable"...), by name.</summary>
        private static Dictionary<string, int> Kind(string kind)
        {
            if (!Ids.TryGetValue(kind, out var ids))
            {
                ids = (Resource.GetNestedType(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0])
                    .Where(f => f.FieldType == typeof(int)).ToDictionary(f => f.Name, f => (int)f.GetValue(null));
                Ids[kind] = ids;
            }

            return ids;
        }

        internal static string Name(string kind, int id)
        {
            return Kind(kind).FirstOrDefault(p => p.Value == id).Key;
        }

        /// <summary>The value of a bool, color or string resource in Resources/values/*.xml.</summary>
        internal static string Value(string kind, string tag, int id)
        {
            var name = Name(kind, id);
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", "values");
            // A missing value throws InvalidOperationException here, whereas Android's Resources
            // throws Resources.NotFoundException.
            return (Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml") : new string[0])
                .SelectMany(f => XDocument.Load(f).Root.Elements(tag))
                .FirstOrDefault(e => (string)e.Attribute("name") == name)?.Value
                ?? throw new InvalidOperationException($"Resource {kind} {id} ({name}) is not in Resources/values.");
        }

        internal static View Inflate(Context context, int layout)
        {
            if (layout == Android.Resource.Layout.SimpleExpandableListItem2)
            {
                var item = new ViewGroup(context);
                item.AddView(new AppCompatTextView(context) { Id = Android.Resource.Id.Text1 });
                item.AddView(new AppCompatTextView(context) { Id = Android.Resource.Id.Text2 });
                return item;
            }

            return Build(context, XDocument.Load(File("layout", Name("Layout", layout) ?? layout.ToString())).Root);
        }

        internal static void InflateMenu(int menu, IMenu into)
        {
            // Submenus are flattened into one list, and only id and title are read; Android's
            // MenuInflater also builds submenus and groups and reads icons and showAsAction.
            foreach (var item in XDocument.Load(File("menu", Name("Menu", menu) ?? menu.ToString())).Descendants("item"))
            {
                into.Add(0, Ref((string)item.Attribute(AndroidNs + "id")), into.Size(), Text((string)item.Attribute(AndroidNs + "title")));
            }
        }

        private static string File(string folder, string name)
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", folder);
            var path = Path.Combine(dir, name + ".xml");
            return System.IO.File.Exists(path) || !Directory.Exists(dir) ? path : Directory.GetFiles(dir)
                .FirstOrDefault(f => string.Equals(Path.GetFileName(f), name + ".xml", StringComparison.OrdinalIgnoreCase)) ?? path;
        }

        private static View Build(Context context, XElement e)
        {
            var name = e.Name.LocalName;
            if (name == "include")
            {
                // The include element's own id and visibility are dropped here, whereas Android
                // applies them to the root of the included layout.
                return Inflate(context, Ref((string)e.Attribute("layout")));
            }

            var view = Widgets.TryGetValue(name.Substring(name.LastIndexOf('.') + 1), out var make) ? make(context) : Create(context, name);
            // Only the id, visibility, text, hint, checked, src and srcCompat attributes are read;
            // sizes, margins and every other attribute that Android's LayoutInflater applies are
            // ignored.
            view.Id = Ref((string)e.Attribute(AndroidNs + "id"));
            view.Visibility = (string)e.Attribute(AndroidNs + "visibility") switch
            {
                "gone" => ViewStates.Gone,
                "invisible" => ViewStates.Invisible,
                _ => ViewStates.Visible
            };
            if (view is TextView text)
            {
                text.Text = Text((string)e.Attribute(AndroidNs + "text"));
                text.Hint = (string)e.Attribute(AndroidNs + "hint") is string hint ? Text(hint) : null;
            }

            if (view is CompoundButton box)
            {
                box.Checked = (string)e.Attribute(AndroidNs + "checked") == "true";
            }

            if (view is ImageView image)
            {
                image.ImageResource = Ref((string)e.Attribute(AndroidNs + "src") ?? (string)e.Attribute(AppNs + "srcCompat"));
            }

            foreach (var child in e.Elements())
            {
                (view as ViewGroup ?? throw new InvalidOperationException($"{name} cannot hold views."))
                    .AddView(Build(context, child));
            }

            return view;
        }

        /// <summary>An app view class named by its full name (any case of the namespace), made with (Context, IAttributeSet).</summary>
        private static View Create(Context context, string name)
        {
            if (!ViewTypes.TryGetValue(name, out var type))
            {
                type = AppTypes().FirstOrDefault(t => typeof(View).IsAssignableFrom(t)
                        && string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                    ?? throw new InvalidOperationException($"Layout element {name} is no known view.");
                ViewTypes[name] = type;
            }

            var withAttributes = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            // A null attribute set is passed here, whereas LayoutInflater hands the view the
            // element's attributes.
            return (View)(withAttributes != null ? withAttributes.Invoke(new object[] { context, null }) : Activator.CreateInstance(type, context));
        }

        /// <summary>The id of "@+id/x", "@id/x", "@drawable/x", "@layout/x", "@android:id/text1"...; 0 for none.</summary>
        private static int Ref(string reference)
        {
            if (string.IsNullOrEmpty(reference))
            {
                return 0;
            }

            var parts = reference.TrimStart('@', '+').Split('/');
            var framework = parts[0].StartsWith("android:");
            var kind = parts[0].Replace("android:", "");
            kind = char.ToUpperInvariant(kind[0]) + kind.Substring(1);
            if (framework)
            {
                return (int)typeof(Android.Resource).GetNestedType(kind).GetFields().First(
                    f => string.Equals(f.Name, parts[1].Replace("_", ""), StringComparison.OrdinalIgnoreCase)).GetValue(null);
            }

            return Kind(kind).TryGetValue(parts[1], out var id) ? id
                : throw new InvalidOperationException($"{reference}: Resource.{kind} has no {parts[1]}.");
        }

        /// <summary>A literal text (with \n escapes) or "@string/x" from the values.</summary>
        private static string Text(string value)
        {
            // Only \n escapes are undone here; Android also processes other escapes in resource
            // text, such as \t and escaped quotes.
            return value == null ? "" : value.StartsWith("@string/")
                ? Value("String", "string", Ref(value)) : value.Replace("\\n", "\n");
        }

        private static IEnumerable<Type> AppTypes()
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a != typeof(AppResources).Assembly && !a.IsDynamic
                    && !a.GetName().Name.StartsWith("System") && !a.GetName().Name.StartsWith("Microsoft"))
                .SelectMany(a =>
                {
                    try
                    {
                        return a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        return e.Types.Where(t => t != null).ToArray();
                    }
                });
        }
    }
}

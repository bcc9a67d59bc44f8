// Stand-in for aapt's compiled layouts and the LayoutInflater's XML parsing: builds views from the app's Resources/layout/*.xml
// (element name = view class, android:id = "@+id/name" → the app's R id, text, visibility, orientation, layout size);
// colour selectors under Resources/drawable give their default colour to GetColorStateList.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Views;

namespace AndroidHost
{
	public static class LayoutFiles
	{
		static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
		static readonly string[] Namespaces = { "Android.Widget.", "Android.Views.", "Android.Support.V7.Widget.", "" };

		/// <summary>Registers every layout file whose name the app's Resource.Layout knows.</summary>
		public static void Install(string folder)
		{
			Selectors(Path.Combine(folder, "drawable"));
			var dir = Path.Combine(folder, "layout");
			if (!Directory.Exists(dir)) return;
			foreach (var file in Directory.GetFiles(dir, "*.xml"))
			{
				int id;
				lock (Android.Content.Res.Resources.Identifiers)
					if (!Android.Content.Res.Resources.Identifiers.TryGetValue(("layout", Path.GetFileNameWithoutExtension(file)), out id)) continue;
				var root = XDocument.Load(file).Root;
				LayoutInflater.Register(id, (ctx, parent) => Build(root, ctx));
			}
		}

		/// <summary>A drawable that is a colour selector: its default colour (the item with no state) under the drawable's id.</summary>
		static void Selectors(string dir)
		{
			if (!Directory.Exists(dir)) return;
			foreach (var file in Directory.GetFiles(dir, "*.xml"))
			{
				var item = XDocument.Load(file).Root.Elements("item").LastOrDefault(i => i.Attributes().All(a => !a.Name.LocalName.StartsWith("state_")));
				var color = (string)item?.Attribute(A + "color");
				int id;
				lock (Android.Content.Res.Resources.Identifiers)
					if (color == null || !Android.Content.Res.Resources.Identifiers.TryGetValue(("drawable", Path.GetFileNameWithoutExtension(file)), out id)) continue;
				lock (Android.Content.Res.Resources.Colors) Android.Content.Res.Resources.Colors[id] = unchecked((int)Convert.ToUInt32(color.TrimStart('#').PadLeft(8, 'F'), 16));
			}
		}

		static View Build(XElement e, Context ctx)
		{
			// A view named with its Java package (android.support.v7.widget.Toolbar) is also found as the binding's class (Android.Support.V7.Widget.Toolbar).
			string name = e.Name.LocalName;
			var type = (name.Contains('.') ? new[] { name, string.Join(".", name.Split('.').Select(p => char.ToUpperInvariant(p[0]) + p.Substring(1))) } : Namespaces.Select(ns => ns + name)).Select(FindType).FirstOrDefault(t => t != null)
				?? throw new InvalidOperationException("layout: unknown view " + e.Name.LocalName);
			var view = (View)Activator.CreateInstance(type, ctx);
			var id = (string)e.Attribute(A + "id");
			if (id != null)
				lock (Android.Content.Res.Resources.Identifiers)
					view.Id = Android.Content.Res.Resources.Identifiers.TryGetValue(("id", id.Substring(id.IndexOf('/') + 1)), out var rid) ? rid : -1;
			var text = (string)e.Attribute(A + "text");
			if (text != null && view is Android.Widget.TextView tv) tv.Text = text;
			switch ((string)e.Attribute(A + "visibility"))
			{
				case "gone": view.Visibility = ViewStates.Gone; break;
				case "invisible": view.Visibility = ViewStates.Invisible; break;
			}
			if (view is Android.Widget.LinearLayout ll && (string)e.Attribute(A + "orientation") == "vertical") ll.Orientation = Android.Widget.Orientation.Vertical;
			view.LayoutParameters = new ViewGroup.MarginLayoutParams(Size((string)e.Attribute(A + "layout_width")), Size((string)e.Attribute(A + "layout_height")));
			if (view is ViewGroup group)
				foreach (var child in e.Elements()) group.AddView(Build(child, ctx));
			return view;
		}

		static int Size(string v) => v == "wrap_content" ? ViewGroup.LayoutParams.WrapContent : ViewGroup.LayoutParams.MatchParent;

		static Type FindType(string name) => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null && typeof(View).IsAssignableFrom(t));
	}
}

/*
 * Static helpers for WPF elements: depth-first searches of the visual tree for descendants of a
 * type, climbs to a typed ancestor or to the root, lists of an object's dependency and attached
 * properties, and rendering an element to a GDI+ bitmap. No method keeps state between calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Image = System.Windows.Controls.Image;

namespace GardeVex.UI.Classes
{
	public static class WPFHelper
	{
		public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj)
			where T : DependencyObject
		{
			// A null root yields an empty sequence. The search is lazy and pre-order, and it keeps
			// descending below a match, so nested matches are returned too.
			if (depObj != null)
			{
				for (int i = 0;
					i < VisualTreeHelper.GetChildrenCount(depObj);
					i++)
				{
					DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
					if (child != null && child is T)
						yield return (T) child;
					foreach (T childOfChild in FindVisualChildren<T>(child))
						yield return childOfChild;
				}
			}
		}

		/// <summary>
		/// Returns o itself if it is a T. Otherwise it returns its nearest visual ancestor that is
		/// a T, or null.
		/// </summary>
		public static DependencyObject GetParent<T>(DependencyObject o)
		{
			if (o is T)
				return o;

			DependencyObject parent = VisualTreeHelper.GetParent(o);
			return parent == null ? null : GetParent<T>(parent);
		}

		public static void WalkResources(this Application app)
		{
			WalkDictionary(app.Resources);
		}

		public static void WalkDictionary(ResourceDictionary resources)
		{
			foreach (ResourceDictionary subDictionary in resources.MergedDictionaries)
			{
				WalkDictionary(subDictionary);
			}
		}

		public static DependencyObject GetTopMostParent(DependencyObject o)
		{
			// Starts from o's parent rather than o, so an element with no visual parent returns
			// null instead of itself. Otherwise the loop ends on the root of the tree.
			DependencyObject v = VisualTreeHelper.GetParent(o);

			for (DependencyObject parent = v; parent != null; parent = VisualTreeHelper.GetParent(parent))
			{
				v = parent;
			}

			return v;
		}

		public static TChildItem FindVisualChild<TChildItem>(DependencyObject obj)
			where TChildItem : DependencyObject
		{
			for (int i = 0;
				i < VisualTreeHelper.GetChildrenCount(obj);
				i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(obj, i);

				if (child != null && child is TChildItem)
					return (TChildItem) child;

				// The child's subtree is searched before the next sibling, so this returns the
				// first match in pre-order, not the shallowest one.
				TChildItem childOfChild = FindVisualChild<TChildItem>(child);

				if (childOfChild != null)
					return childOfChild;
			}

			return null;
		}


		public static List<DependencyProperty> GetDependencyProperties(this object element)
		{
			List<DependencyProperty> result = new List<DependencyProperty>();

			// Without FlattenHierarchy only static fields declared on the runtime type itself are
			// found, so a HuePicker yields ValueProperty but nothing registered on its base
			// classes.
			foreach (FieldInfo field in element.GetType()
				.GetFields(BindingFlags.Static | BindingFlags.Public)
				)
			{
				if (field.FieldType == typeof (DependencyProperty))
				{
					DependencyProperty dp = (DependencyProperty) field.GetValue(null);
					result.Add(dp);
				}
			}

			return result;
		}

		public static List<DependencyProperty> GetAttachedProperties(this object element)
		{
			List<DependencyProperty> result = new List<DependencyProperty>();
			// Reads what the markup serializer would write for the element, so only attached
			// properties that carry a value on it are listed.
			MarkupObject markupObject = MarkupWriter.GetMarkupObjectFor(element);
			if (markupObject != null)
			{
				foreach (MarkupProperty mp in markupObject.Properties)
				{
					if (mp.IsAttached)
						result.Add(mp.DependencyProperty);
				}
			}
			return result;
		}

		public static System.Drawing.Bitmap SaveToBitmap(this FrameworkElement control, 
			int w = 0, 
			int h = 0)
		{
			// A zero size means the laid-out size is used. For example, ActualWidth 120.6 and
			// ActualHeight 40.2 give 120 by 41, with one extra pixel of height. Sizes below one
			// are then raised to one.
			if (w == 0)
				w = (int)control.ActualWidth;
			if (h == 0)
				h = (int)control.ActualHeight + 1;
			if (w < 1)
				w = 1;
			if (h < 1)
				h = 1;

			Size size = new Size(w, h);
			// Layout is done at the target size so the render uses that size.
			control.Measure(size);
			control.Arrange(new Rect(size));

			RenderTargetBitmap renderBitmap =
				new RenderTargetBitmap(w, h, 96d, 96d, PixelFormats.Pbgra32);
			renderBitmap.Render(control);

			PngBitmapEncoder png = new PngBitmapEncoder();
			png.Frames.Add(BitmapFrame.Create(renderBitmap));
			using (MemoryStream stream = new MemoryStream())
			{
				png.Save(stream);

				// A GDI+ bitmap loaded from a stream depends on that stream, so a copy is returned
				// that stays valid after both usings dispose.
				using (var bmp = new System.Drawing.Bitmap(stream))
				{
					return new System.Drawing.Bitmap(bmp);
				}
			}
		}
	}
}

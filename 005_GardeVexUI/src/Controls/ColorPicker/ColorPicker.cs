/*
 * A fixed-size modal dialog built in code: three sliders from 0 to 255, one each for red, green
 * and blue, start at the given colour, and each change repaints the preview panel from
 * PrimaryColor. OK and Cancel close it with their dialog result, and Enter and Escape press them.
 */
using System.Drawing;
using System.Windows.Forms;
using GardeVex.Converters;

namespace GardeVex.UI.Controls.ColorPicker
{
	/// <summary>
	/// The Windows Forms colour dialog of ColorButton: a slider for each of red, green and blue
	/// beside a preview of the colour. PrimaryColor holds the colour the sliders make.
	/// </summary>
	public class ColorPicker : Form
	{
		private readonly TrackBar[] _channels = new TrackBar[3];
		private readonly Panel _preview = new Panel();

		public ColorPicker(Color color)
		{
			Text = "Color".Translate("UI");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(330, 170);

			// These arrays and _channels share the index, so index 0, 1 and 2 mean red, green and
			// blue everywhere, as PrimaryColor expects.
			var components = new[] { ColorComponent.Red, ColorComponent.Green, ColorComponent.Blue };
			var values = new int[] { color.R, color.G, color.B };
			for (int i = 0; i < 3; i++)
			{
				Controls.Add(new Label { Text = components[i].ToString().Translate("UI"), Location = new Point(10, 14 + 40 * i), AutoSize = true });
				_channels[i] = new TrackBar { Maximum = 255, TickFrequency = 16, Value = values[i], Location = new Point(60, 10 + 40 * i), Width = 180 };
				// Hooked only after the initializer has set Value, so building a slider raises no
				// change while later channels are still null.
				_channels[i].ValueChanged += (sender, e) => _preview.BackColor = PrimaryColor;
				Controls.Add(_channels[i]);
			}
			_preview.Location = new Point(250, 10);
			_preview.Size = new Size(70, 110);
			_preview.BorderStyle = BorderStyle.FixedSingle;
			// Set once all three sliders exist; the handlers keep it current from here on.
			_preview.BackColor = PrimaryColor;
			Controls.Add(_preview);

			var ok = new Button { Text = "Ok".Translate("UI"), DialogResult = DialogResult.OK, Location = new Point(160, 135) };
			var cancel = new Button { Text = "Cancel".Translate("UI"), DialogResult = DialogResult.Cancel, Location = new Point(245, 135) };
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>The opaque colour the sliders make.</summary>
		public Color PrimaryColor
		{
			// The three-argument FromArgb gives alpha 255, so sliders at 255, 128 and 0 give an
			// opaque colour with those channels.
			get { return Color.FromArgb(_channels[0].Value, _channels[1].Value, _channels[2].Value); }
		}
	}
}

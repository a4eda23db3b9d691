/*
 * Shrinks control fonts when the system menu font is larger than a 12-point baseline.
 * evalFormFonts works out the scale once, caches it, then walks the control tree and scales the
 * fonts of leaf controls. A scale of 1 or more leaves every font unchanged.
 */
using System.Windows.Forms;
using System.Management;
using System.Drawing;

using belvoRix.Logic;

namespace belvoRix
{
	public class GUIObjectScale
	{	
		private float _fontScale=1f;
		private float _defaultFont=12f;
		private bool _fontCalculated = false;
		private Font _systemFont;

		protected void calculateFontScale()
		{
			// get sys font first
			Font tSys = System.Windows.Forms.SystemInformation.MenuFont;
			_systemFont=tSys;

			if (tSys.Size>0) {
				// For example, a 16-point menu font gives 12/16 = 0.75, while a 10-point one gives
				// 1.2, which is ignored, so the scale stays 1.
				float tTempScale=_defaultFont/tSys.Size;
				if (tTempScale<(float)1) {
					_fontScale=tTempScale;
				}
			}

			_fontCalculated=true;
		}

		public void ResizeFont(Control.ControlCollection coll,float scaleFactor) {		
			if (scaleFactor<(float)1) 	{
				foreach (Control c in coll) {
					// Only leaf controls get a new font; containers keep their own.
					if (c.HasChildren) {
						// Recursive Call for children controls.
						ResizeFont(c.Controls,scaleFactor);
					} else {
						c.Font=new Font(c.Font.FontFamily.Name,c.Font.Size *scaleFactor,c.Font.Style,c.Font.Unit);
					}
				}
			}
		}

		public void evalFormFonts(Control.ControlCollection coll) {
			evalFormScales();
			ResizeFont(coll,_fontScale);
		}
		
		protected void evalFormScales()
		{
			if (_fontCalculated==false) {
				calculateFontScale();
			}
		}

		#region -- public access methods
		public float fontScaleFactor() { return _fontScale; }
		/// <summary>
		/// _systemFont is set only by calculateFontScale, so call evalFormFonts first.
		/// </summary>
		public void logSystemFont() { CustomPrints.OutputLogging(_systemFont.ToString(), null); }
		#endregion
	}
} // end namespace

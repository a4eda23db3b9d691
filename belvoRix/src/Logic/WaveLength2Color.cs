using System;
using System.Linq;
using System.Drawing;

namespace belvoRix.Logic {
	public static class WaveLength2Color {
		#region PublicFunctions
		public static Color getColor( int wavelength ) {
			double gamma = 1.00;
			int intensityMax = 255;
			double red, green, blue;
			// Piecewise linear ramps keep each channel in 0..1, and anything outside 350..785 is
			// black. For example, 600 gives red 1, green 45/65 ≈ 0.69 and blue 0.
			if( wavelength >= 350 && wavelength <= 439 ) { red = -(wavelength - 440.0) / (440 - 350); green = 0.0; blue = 1.0; }
			else if( wavelength >= 440 && wavelength <= 489 ) { red = 0.0; green = (wavelength - 440.0) / (490 - 440); blue = 1.0; }
			else if( wavelength >= 490 && wavelength <= 509 ) { red = 0.0; green = 1.0; blue = -(wavelength - 510.0) / (510 - 490); }
			else if( wavelength >= 510 && wavelength <= 579 ) { red = (wavelength - 510.0) / (580 - 510); green = 1.0; blue = 0.0; }
			else if( wavelength >= 580 && wavelength <= 644 ) { red = 1.0; green = -(wavelength - 645.0) / (645 - 580); blue = 0.0; }
			else if( wavelength >= 645 && wavelength <= 785 ) { red = 1.0; green = 0.0; blue = 0.0; }
			else {red = 0.0; green = 0.0; blue = 0.0; };
			//Additional terms to represent sensitivity of the human eye to varying wavelengths, values near wavelength ends are darker due to diminishing sensitivity
			double factor;
			// The brightness falls to 0.3 at both ends: 750 gives 0.3 + 0.7*35/85 ≈ 0.59. Outside
			// 350..785 the factor is 0.
			if( wavelength >= 350 && wavelength <= 419 ) { factor = 0.3 + 0.7*(wavelength - 350.0) / (420 - 350); }
			else if( wavelength >= 420 && wavelength <= 700 ) { factor = 1.0; }
			else if( wavelength >= 701 && wavelength <= 785 ) { factor = 0.3 + 0.7*(785 - wavelength) / (785 - 700); }
			else { factor = 0.0; };
			//Calculated required R,G,B values from the previous equations
			int r = factorAdjust(red, factor, intensityMax, gamma);
			int g = factorAdjust(green, factor, intensityMax, gamma);
			int b = factorAdjust(blue, factor, intensityMax, gamma);
			// With factor 1, 600 nm becomes (255, 177, 0).
			return Color.FromArgb(r,g,b);
		}
		#endregion
		#region Helpers

		//multiplies the inserted color with a factor and scales it to an int intensity for the color
		private static int factorAdjust(double Color, double Factor, int IntensityMax, double Gamma) {
			if( Color == 0.0 )
				return 0;
			else
				return (int)Math.Round(IntensityMax * Math.Pow(Color * Factor, Gamma));
		}
		#endregion
	}
}

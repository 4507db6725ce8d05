/*
 * Maps each ColorRole to a fixed fore color and font, and applies them to groups of controls.
 * GetForeColor falls back to the system control text color for any role it does not list. GetFont
 * falls back to 8.25-point Segoe UI. The Apply methods call the getter once per control, so every
 * control gets its own new Font instance.
 */
using System.Drawing;
using System.Windows.Forms;

internal static class ThemeHelper
{
	public static Color GetForeColor(ColorRole type)
	{
		// Kept for any role without a case below.
		Color color = SystemColors.ControlText;

		switch (type)
		{
			case ColorRole.Title:
				color = Color.Black;
				break;
			case ColorRole.Header1:
				color = Color.DimGray;
				break;
			case ColorRole.Header:
				color = Color.GhostWhite;
				break;
			case ColorRole.Note1:
				color = Color.DimGray;
				break;
			case ColorRole.Note:
				color = Color.Blue;
				break;
			case ColorRole.Normal:
				color = Color.Black;
				break;
		}

		return color;
	}

	public static void ApplyForeColor(ColorRole type, params Control[] controls)
	{
		foreach (var control in controls)
		{
			// Resolved inside the loop, so each control triggers a fresh lookup.
			control.ForeColor = GetForeColor(type);
		}
	}

	public static void ApplyFont(ColorRole type, params Control[] controls)
	{
		foreach (var control in controls)
		{
			control.Font = GetFont(type);
		}
	}

    public static Font GetFont(ColorRole type)
	{
		Font font = null;

		switch (type)
		{
			case ColorRole.Title:
			case ColorRole.Note:
				// Title and Note share the same face and size as Normal.
				font = new Font("Segoe UI", 8.25f);
				break;
			case ColorRole.Header1:
				font = new Font("Segoe UI", 24f);
				break;
			case ColorRole.Header:
				font = new Font("Tahoma", 8.25f, FontStyle.Bold);
				break;
			case ColorRole.Note1:
				font = new Font("Segoe UI", 14.25f);
				break;
			case ColorRole.Normal:
				font = new Font("Segoe UI", 8.25f);
				break;
			default:
				font = new Font("Segoe UI", 8.25f);
				break;
		}

		return font;
	}
}

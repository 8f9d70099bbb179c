// Stand-in for the NGUI UI kit's widgets: UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel and UIScrollView as state; nothing is drawn.
using System.Linq;
using UnityEngine;

// What an alpha tween can fade: a widget or a panel.
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

// A rectangle of the UI with a colour, a size and a pivot, in the local space of its transform.
public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] Color colorValue = Color.white;
	[SerializeField] Pivot pivotValue = Pivot.Center;
	[SerializeField] int widthValue = 100, heightValue = 100;

	public Color color { get { return colorValue; } set { colorValue = value; } }
	public override float alpha { get { return colorValue.a; } set { colorValue.a = value; } }
	public Pivot pivot { get { return pivotValue; } set { pivotValue = value; } }
	public int width { get { return widthValue; } set { widthValue = value; } }
	public int height { get { return heightValue; } set { heightValue = value; } }

	// Where a pivot lies in a rectangle: 0 left/bottom, 1 right/top.
	internal static Vector2 pivotFraction(Pivot p)
	{
		int i = (int)p;
		return new Vector2((i % 3) * 0.5f, 1 - (i / 3) * 0.5f);
	}

	// The widget's four corners in world space.
	internal Vector3[] worldCorners()
	{
		Vector2 f = pivotFraction(pivotValue);
		float x0 = -f.x * widthValue, y0 = -f.y * heightValue, x1 = x0 + widthValue, y1 = y0 + heightValue;
		return new[] { new Vector3(x0, y0, 0), new Vector3(x0, y1, 0), new Vector3(x1, y1, 0), new Vector3(x1, y0, 0) }
			.Select(c => transform.TransformPoint(c)).ToArray();
	}
}

// Text as the code sets it, BBCode colour tags ([ff0000]...[-]) included.
public class UILabel : UIWidget
{
	[SerializeField] string textValue = "";
	[SerializeField] int fontSizeValue = 16;

	public string text { get { return textValue; } set { textValue = value ?? ""; } }
	public int fontSize { get { return fontSizeValue; } set { fontSizeValue = value; } }
}

// A sprite of an atlas by name; a filled sprite shows fillAmount of itself, inverted or not.
public class UISprite : UIWidget
{
	[SerializeField] string spriteNameValue = "";
	[SerializeField] float fillAmountValue = 1;
	[SerializeField] bool invertValue;

	public string spriteName { get { return spriteNameValue; } set { spriteNameValue = value; } }
	public float fillAmount { get { return fillAmountValue; } set { fillAmountValue = Mathf.Clamp01(value); } }
	public bool invert { get { return invertValue; } set { invertValue = value; } }
}

public class UITexture : UIWidget { }

// A panel holds widgets; its clip region is (center x, center y, width, height) in its local space, zero size when it
// does not clip. The clip offset moves the region the other way when a scroll view moves the panel.
public class UIPanel : UIRect
{
	[SerializeField] float alphaValue = 1;
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;

	public override float alpha { get { return alphaValue; } set { alphaValue = Mathf.Clamp01(value); } }
	public Vector4 finalClipRegion
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
	}
}

// Scrolls the widgets under it inside the clip region of its panel.
public class UIScrollView : MonoBehaviour
{
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	UIPanel panelFound;

	public UIPanel panel
	{
		get
		{
			if (panelFound == null)
				panelFound = GetComponent<UIPanel>();
			return panelFound;
		}
	}

	// The box around the active widgets under the scroll view, in its local space.
	public Bounds bounds
	{
		get
		{
			Vector3[] corners = GetComponentsInChildren<UIWidget>().Where(w => w.enabled)
				.SelectMany(w => w.worldCorners()).Select(c => transform.InverseTransformPoint(c)).ToArray();
			if (corners.Length == 0)
				return new Bounds(Vector3.zero, Vector3.zero);
			Vector3 lo = corners.Aggregate(Vector3.Min), hi = corners.Aggregate(Vector3.Max);
			return new Bounds((lo + hi) * 0.5f, hi - lo);
		}
	}

	// Moves the content so that its contentPivot point sits on the same point of the clip region.
	public void ResetPosition()
	{
		UIPanel p = panel;
		if (p == null)
			return;
		Bounds b = bounds;
		Vector4 clip = p.finalClipRegion;
		Vector2 f = UIWidget.pivotFraction(contentPivot);
		Vector3 contentPoint = new Vector3(b.min.x + b.size.x * f.x, b.min.y + b.size.y * f.y, 0);
		Vector3 clipPoint = new Vector3(clip.x - clip.z * 0.5f + clip.z * f.x, clip.y - clip.w * 0.5f + clip.w * f.y, 0);
		Vector3 shift = clipPoint - contentPoint;
		transform.localPosition += transform.localRotation * Vector3.Scale(transform.localScale, shift);
		p.clipOffset -= new Vector2(shift.x, shift.y);
	}
}

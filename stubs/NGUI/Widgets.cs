// Stand-in for NGUI's widgets: UIWidget (size, colour, aspect keeping), UILabel, UITexture, UIButton, TypewriterEffect, UI2DSpriteAnimation.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight
	}

	public Color color = Color.white;
	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	int _width = 100;
	int _height = 100;

	public int width
	{
		get { return _width; }
		set
		{
			if (keepAspectRatio == AspectRatioSource.BasedOnWidth)
				_height = Scaled(value * _height, _width);
			_width = value;
		}
	}

	public int height
	{
		get { return _height; }
		set
		{
			if (keepAspectRatio == AspectRatioSource.BasedOnHeight)
				_width = Scaled(value * _width, _height);
			_height = value;
		}
	}

	static int Scaled(int product, int divisor)
	{
		return (int)System.Math.Round((double)product / divisor);
	}

	public virtual void MakePixelPerfect()
	{
	}

	internal void Resize(int width, int height)
	{
		_width = width;
		_height = height;
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public override void MakePixelPerfect()
	{
		if (mainTexture != null)
			Resize(mainTexture.width, mainTexture.height);
	}
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

/// <summary>
/// The reveal itself is rendering, which is not rebuilt; the scripts only restart it.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
	public void ResetToBeginning()
	{
	}
}

public class UI2DSpriteAnimation : MonoBehaviour
{
}

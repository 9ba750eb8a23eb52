using System.Collections.Generic;
using UnityEngine;

namespace MammothGui {
	/// <summary>
	/// Handles an icon's click, raised once per press with the icon's name and its mode, the part
	/// of the name before the first '.'.
	/// </summary>
	public delegate void IconClickHandler(string iconName, string mode);

	/// <summary>
	/// A screen icon drawn by a GUITexture: it places the texture in screen pixels, swaps to the
	/// inverted image while the pointer is over it or a touch is on it, and raises IconClick once per
	/// mouse press or touch on it. Not a component: its owner calls Update once per frame.
	/// </summary>
	public class ClickableIcon {
		public enum HorizStickyTypes {Left, Right};
		public enum VerticalStickyTypes {Top, Bottom};

		public event IconClickHandler IconClick;

		private string name;
		private string mode;
		private GUITexture guiTexture;
		private Dictionary<int, Texture> normalTextures = new Dictionary<int, Texture>();
		private Dictionary<int, Texture> invertedTextures = new Dictionary<int, Texture>();
		private int imageIndex = 0;
		private bool isInverted = false;
		private bool wasTouched = false;

		private float size;
		private float aspectRatio = 1f;
		private float x;
		private float y;
		private HorizStickyTypes horizStickyType = HorizStickyTypes.Left;
		private VerticalStickyTypes verticalStickyType = VerticalStickyTypes.Bottom;

		/// <summary>
		/// The normal and inverted textures given here are image 0.
		/// </summary>
		public ClickableIcon(string name, GUITexture texture, Texture normal, Texture inverted) {
			this.name = name;
			this.mode = name.Split('.')[0];
			this.guiTexture = texture;
			AddTexture(0, normal, inverted);
			ShowTexture();
		}

		/// <summary>
		/// The icon's width in pixels.
		/// </summary>
		public float Size {
			get { return size; }
			set { size = value; }
		}

		/// <summary>
		/// Height over width; 1 unless set.
		/// </summary>
		public float AspectRatio {
			get { return aspectRatio; }
			set { aspectRatio = value; }
		}

		/// <summary>
		/// Pixels from the screen edge that HorizStickyType names to the icon's nearer side.
		/// </summary>
		public float X {
			get { return x; }
			set { x = value; }
		}

		/// <summary>
		/// Pixels from the screen edge that VerticalStickyType names to the icon's nearer side; for
		/// Bottom, Y is the icon's bottom in mouse coordinates.
		/// </summary>
		public float Y {
			get { return y; }
			set { y = value; }
		}

		public float Width {
			get { return size; }
		}

		public float Height {
			get { return size * aspectRatio; }
		}

		public HorizStickyTypes HorizStickyType {
			get { return horizStickyType; }
			set { horizStickyType = value; }
		}

		public VerticalStickyTypes VerticalStickyType {
			get { return verticalStickyType; }
			set { verticalStickyType = value; }
		}

		public void AddTexture(int index, Texture normal, Texture inverted) {
			normalTextures[index] = normal;
			invertedTextures[index] = inverted;
		}

		public void ChangeImage(int index) {
			imageIndex = index;
			ShowTexture();
		}

		/// <summary>
		/// Shows the GUITexture. Called every frame, so it only sets the flag.
		/// </summary>
		public void Activate() {
			guiTexture.enabled = true;
		}

		/// <summary>
		/// Hides the GUITexture; a hidden GUITexture fails HitTest, so it takes no clicks.
		/// </summary>
		public void DeActivate() {
			guiTexture.enabled = false;
		}

		/// <summary>
		/// Places the GUITexture, then checks the mouse and touches against it. A press counts on the
		/// frame the mouse button goes down over the icon, or the frame a touch first lands on it.
		/// </summary>
		public void Update() {
			float left = x;
			if (horizStickyType == HorizStickyTypes.Right) {
				left = Screen.width - x - Width;
			}
			float bottom = y;
			if (verticalStickyType == VerticalStickyTypes.Top) {
				bottom = Screen.height - y - Height;
			}
			guiTexture.pixelInset = new Rect(left, bottom, Width, Height);

			bool isMouseOver = guiTexture.HitTest(Input.mousePosition);
			bool isTouched = false;
			foreach (Touch touch in Input.touches) {
				if (guiTexture.HitTest(touch.position)) {
					isTouched = true;
				}
			}

			bool isPressed = (isMouseOver && Input.GetMouseButtonDown(0)) || (isTouched && !wasTouched);
			wasTouched = isTouched;

			isInverted = isMouseOver || isTouched;
			ShowTexture();

			if (isPressed && IconClick != null) {
				IconClick(name, mode);
			}
		}

		private void ShowTexture() {
			if (isInverted) {
				guiTexture.texture = invertedTextures[imageIndex];
			} else {
				guiTexture.texture = normalTextures[imageIndex];
			}
		}
	}
}

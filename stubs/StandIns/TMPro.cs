// Stand-in for TextMesh Pro (TMPro): a text label and a text input field. Only the members that
// the game's code calls.
using UnityEngine;
using UnityEngine.Events;

namespace TMPro
{
	public class TextMeshProUGUI : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class TMP_InputField : MonoBehaviour
	{
		public class OnChangeEvent : UnityEvent<string>
		{
		}

		private string _text = string.Empty;

		/// <summary>0 means no limit.</summary>
		public int characterLimit;
		public OnChangeEvent onValueChanged = new OnChangeEvent();

		/// <summary>Setting the text cuts it to the character limit and reports a change.</summary>
		public string text
		{
			get { return _text; }
			set
			{
				string next = value ?? string.Empty;
				if (characterLimit > 0 && next.Length > characterLimit)
				{
					next = next.Substring(0, characterLimit);
				}
				if (next == _text)
				{
					return;
				}
				_text = next;
				onValueChanged.Invoke(_text);
			}
		}
	}
}

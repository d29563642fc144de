using UnityEngine;
using UnityEngine.UI;

namespace Lorvoto
{
public class AgreementScript : MonoBehaviour {
	public Text content;
	public Scrollbar scrollbar;

	void Start()
	{
		var lang = Lorvoto.Instance.GetLang ();
		var tx = Resources.Load<TextAsset> ("lorvoto/lang/agreement_" + lang);
		content.text = tx.text;
	}

	public void OnOkClick()
	{
		Destroy (gameObject);
	}
}

}

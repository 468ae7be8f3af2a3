// Stand-in for NGUI's widgets (not NGUI itself): a label's text and an input's value, nothing drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
    public string text = "";
}

public class UIInput : MonoBehaviour {
    public string value = "";
}

// Stand-in for NGUI's widgets: not NGUI, only the members that this project calls. Nothing is drawn;
// a widget keeps its colour, alpha and text for whoever reads them.
using UnityEngine;

public class UIWidget : MonoBehaviour {
    public Color color = Color.white;
    public float alpha {
        get { return color.a; }
        set { color.a = value; }
    }
}
public class UI2DSprite : UIWidget {
}
public class UILabel : UIWidget {
    public string text = "";
}

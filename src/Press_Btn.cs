/*
 * Button that shows NormTree normally and DragTree while held: press and drag start show DragTree,
 * while release, drag end and drag out bring NormTree back.
 */
using UnityEngine;

public class Press_Btn : UI_Button {
    public BoxCollider2D    mBox;
    public GameObject       NormTree;
    public UI2DSprite       NormSprite;
    public UILabel          NormLabel;

    public GameObject       DragTree;
    public UI2DSprite       DragSprite;
    public UILabel          DragLabel;

    public Color            BaseBtnColor;
    public Color            BaseLabelColor;

    // Use this for initialization
    void Awake () {
        // Assigns the UI_Button event fields, replacing any handler set before Awake.
        PressEvent = Press;
        DragStartEvent = DragStart;
        DragEndEvent = DragEnd;
        DragOutEvent = DragOut;

        NormTree.SetActive(true);
        DragTree.SetActive(false);

        // Colours as set in the scene, kept so EnableBtn can restore them after DisableBtn greys
        // the sprite and label.
        BaseBtnColor = NormSprite.color;
        BaseLabelColor = NormLabel.color;
    }

    void Press( bool flg ) {
        if (flg) {
            DragStart();
        } else {
            DragEnd();
        }
        return;
    }
    void DragStart() {
        NormTree.SetActive(false);
        DragTree.SetActive(true);
    }
    void DragEnd() {
        NormTree.SetActive(true);
        DragTree.SetActive(false);
    }
    void DragOut() {
        NormTree.SetActive(true);
        DragTree.SetActive(false);
    }
    public void EnableBtn() {
        mBox.enabled = true;
        NormSprite.color = BaseBtnColor;
        NormLabel.color = BaseLabelColor;
    }
    public void DisableBtn() {
        // Turning the collider off goes together with the grey tint, and EnableBtn turns both
        // back.
        mBox.enabled = false;
        NormSprite.color = Color.gray;
        NormLabel.color = Color.gray;

    }
}

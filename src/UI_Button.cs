/*
 * Receives message methods such as OnClick, OnHover and OnDrag and forwards each to the matching
 * Action field when one is set; indexed events pass BtnIndex so one handler can serve several
 * buttons. Fields left null are skipped.
 */
using UnityEngine;

public class UI_Button : MonoBehaviour {
	public int BtnIndex = 0;
    public System.Action					PressCallBack;
    public System.Action<int>				ClickEvent;
	public System.Action<int,bool>			HoverEvent;
	public System.Action<bool>				PressEvent;
	public System.Action<int>				DoubleClickEvent;
	public System.Action<int,bool>			SelectEvent;
	public System.Action<int,Vector2>		DragEvent;
	public System.Action<int,float>			ScrollEvent;
	public System.Action					DragStartEvent;
	public System.Action					DragEndEvent;
	public System.Action<int,GameObject>	DragOverEvent;
	public System.Action					DragOutEvent;

	void OnClick (){
		if(ClickEvent!=null ){
			ClickEvent(BtnIndex);
		}
	}	
	void OnHover( bool isover  ){
		if(HoverEvent!=null ){
			HoverEvent(BtnIndex,isover);
		}
	}
    /// <summary>
    /// PressCallBack fires only on release and runs before PressEvent, which gets both press and
    /// release.
    /// </summary>
    void OnPress(bool pressed) {
        if( PressCallBack != null ) {
            if (pressed == false) {
                PressCallBack();
            }
        }
        if (PressEvent != null) {
			PressEvent(pressed);
		}
	}
	void OnDoubleClick(){
		if(DoubleClickEvent!=null ){
			DoubleClickEvent(BtnIndex);
		}
	}
	void OnSelect( bool selected  ){
		if(SelectEvent!=null ){
			SelectEvent(BtnIndex,selected);
		}
	}
	void OnDrag( Vector2 delta ){
		if(DragEvent!=null ){
			DragEvent(BtnIndex,delta);
		}
	}
	void OnScroll( float delta  ){
		if(ScrollEvent!=null ){
			ScrollEvent(BtnIndex,delta);
		}
	}
	void OnDragStart(){
		if (DragStartEvent != null ){
			DragStartEvent();
		}
	}
	void OnDragEnd(){
		if(DragEndEvent!=null ){
			DragEndEvent();
		}
	}
	void OnDragOver( GameObject go  ){
		if(DragOverEvent!=null ){
			DragOverEvent(BtnIndex,go);
		}
	}
	/// <summary>
	/// The GameObject argument is dropped; DragOutEvent, like DragStartEvent and DragEndEvent,
	/// takes no arguments.
	/// </summary>
	void OnDragOut( GameObject go  ){
		if(DragOutEvent != null ){
			DragOutEvent();
		}
	}

}

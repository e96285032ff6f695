/*
 * Drives an on-screen joystick knob drawn by this object's GUITexture. A finger that lands on the
 * knob is tracked by its finger id, and the knob follows it inside a fixed area around its start
 * point. On release the knob snaps back and is hidden by zero scale. Each Update ends by turning
 * the knob's offset into position, scaled by half the area's size.
 */
using UnityEngine;

public class touch_Stick : MonoBehaviour {

    public Vector2 position;
	public Vector2 activeAreaSize;
    public Vector2 scaleOnTouch;
	
	public bool debugInfo;
	
	/// <summary>
	/// Pixel rectangle of activeAreaSize centred where the knob started; it is set once in Start
	/// and never moves.
	/// </summary>
	private Rect guiBoundary;
    private GUITexture gui;
    /// <summary>
    /// Knob's pixel rectangle: its size comes from pixelInset, and its corner is the transform's
    /// viewport position times the screen size.
    /// </summary>
    private Rect touchZone;
	
    /// <summary>
    /// -1 means no finger holds the knob; finger_Id keeps the holding finger across frames.
    /// </summary>
    private int touch_Id = -1;
    private int finger_Id;
	
    // START
    void Start(){

        gui = GetComponent<GUITexture>();
        touchZone = gui.pixelInset;
		touchZone.x = transform.position.x * Screen.width;
		touchZone.y = transform.position.y * Screen.height;
		
		guiBoundary.x = touchZone.center.x - activeAreaSize.x / 2;
		guiBoundary.y = touchZone.center.y - activeAreaSize.y / 2;
		guiBoundary.width = activeAreaSize.x;
		guiBoundary.height = activeAreaSize.y;
    }
    // UPDATE
    void Update() {
		
        touchZone.x = transform.position.x * Screen.width;
		touchZone.y = transform.position.y * Screen.height;
		
        if (Input.touchCount > 0){

            int count = Input.touchCount;
			
            // touch_Id is an index for Input.GetTouch. The touches reorder when another finger
            // lifts, so it is found again from the holding finger's id each frame.
            if (touch_Id >= 0)
                touch_Id = System.Array.FindIndex(Input.touches, t => t.fingerId == finger_Id);

            if (touch_Id >= 0 && touch_Id < count) {

                    Touch touch = Input.GetTouch(touch_Id);

                    // Leaving the knob's own rectangle ends the hold just like lifting the finger.
                    if (touchZone.Contains(touch.position) == false ||
                        touch.phase == TouchPhase.Ended ||
                        touch.phase == TouchPhase.Canceled) {

                        touch_Id = -1;
						
                        // Subtracting half the knob size and dividing by the screen size turns a
                        // pixel centre into the viewport corner the transform uses.
                        gui.transform.position = new Vector2(
                            (guiBoundary.center.x - touchZone.width / 2) / Screen.width,
                            (guiBoundary.center.y - touchZone.height / 2) / Screen.height);

                        gui.transform.localScale = new Vector3(0, 0, 0);
					
                    } else if (guiBoundary.Contains(touch.position)) {

                        // The knob moves only while the touch is inside guiBoundary; past its
                        // edge, the knob stays put without releasing.
                        gui.transform.position = new Vector2(
                            (touch.position.x - touchZone.width / 2) / Screen.width,
                            (touch.position.y - touchZone.height / 2) / Screen.height);

                        gui.transform.localScale = new Vector3(scaleOnTouch.x, scaleOnTouch.y, 0);
                    }
					
                } else { 
                    // Any touch inside the knob captures it, and the last match wins. Scale stays
                    // zero until a later frame moves the knob.
                    for (int i = 0; i < count; i++){

                        Touch touch = Input.GetTouch(i);

                        if (touchZone.Contains(touch.position)){

                            gui.transform.position = new Vector2(
                            (touch.position.x - touchZone.width / 2) / Screen.width,
                            (touch.position.y - touchZone.height / 2) / Screen.height);

                            touch_Id = i;
                            finger_Id = touch.fingerId;
                        }
                    }
            }
			
        } else {

            touch_Id = -1;

            gui.transform.position = new Vector2(
                            (guiBoundary.center.x - touchZone.width / 2) / Screen.width,
                            (guiBoundary.center.y - touchZone.height / 2) / Screen.height);
					
                        gui.transform.localScale = new Vector3(0, 0, 0);
        }

        // With width 200 and the knob centre 50 px right of the boundary centre, this gives 0.5.
        // It uses touchZone as read before this frame's move.
        position.x = -(guiBoundary.center.x - (touchZone.x + touchZone.width /  2))/(guiBoundary.width/2);
        position.y = -(guiBoundary.center.y - (touchZone.y + touchZone.height / 2))/(guiBoundary.height/2);
    }
	
	public void OnGUI(){
		
		if(debugInfo){
			// GUI space has y pointing down, so the y is flipped.
			GUI.Label(new Rect(guiBoundary.center.x,Screen.height - guiBoundary.center.y,150,25),"Position: " + position.ToString());
			GUI.Label(new Rect(guiBoundary.center.x,Screen.height - guiBoundary.center.y + 20,150,25),"Touch ID: " + touch_Id.ToString());
			GUI.Label(new Rect(guiBoundary.center.x,Screen.height - guiBoundary.center.y + 40,150,25),"Is touched: " + isTouched());
		}
	}
	
	public bool isTouched(){
		
		if(touch_Id < 0)
			return false;
		else
			return true;
	}
}

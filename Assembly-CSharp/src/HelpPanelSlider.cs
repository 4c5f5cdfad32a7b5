/*
 * A horizontal slider with five notches that sets how long the help panels show. A press inside
 * the bar starts a drag, and the knob follows the pointer while it stays in a narrower band. When
 * not pressed, the knob glides back toward the selected notch. Release snaps the selection to the
 * nearest notch and saves it to PlayerPrefs and Global_Controller.Panels.
 */
using UnityEngine;

public class HelpPanelSlider : MonoBehaviour {

    Transform Button;
    float[] Pos;
    bool Pressed;
    public static int _Pos;

	// Use this for initialization
	void Start () {
        Button = transform.GetChild(0);
        // Local x of each notch. The chosen index is shared through the static _Pos.
        Pos = new float[]{ -4.3f, -2.5f, -0.65f, 1.34f, 4.13f };
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Pressing starts only inside the bar, within 0.6 units of its centre vertically.
        if (MousePos.x >= transform.position.x - 2.94f && MousePos.x <= transform.position.x + 2.891f &&
            MousePos.y <= transform.position.y+0.6f && MousePos.y >= transform.position.y-0.6f && Input.GetMouseButtonDown(0))            { Pressed = true; }
        if (Pressed && Input.GetMouseButton(0)) {
            // While dragging, the knob moves only when the pointer is within 0.3 units vertically.
            // Outside that band it stays where it is.
            if (MousePos.x >= transform.position.x - 2.94f && MousePos.x <= transform.position.x + 2.891f &&
                MousePos.y <= transform.position.y + 0.3f && MousePos.y >= transform.position.y - 0.3f) {
                Button.position = new Vector3(MousePos.x, Button.position.y, Button.position.z);
            }
        }
        if (!Pressed)
            Button.localPosition = new Vector3(Mathf.MoveTowards(Button.localPosition.x, Pos[_Pos], Time.deltaTime*5), 0, -0.1f);
        if (Input.GetMouseButtonUp(0)) {
            Pressed = false;
            // The starting distance of 9 is larger than any distance on the bar, so the first
            // notch always wins the first test. For example, at x = 0.2 the nearest notch is
            // -0.65, at distance 0.85, so the index is 2.
            float Nearest = 9;
            for (int i = 0; i < Pos.Length; i++) {
                if (Mathf.Abs(Button.localPosition.x - Pos[i]) < Nearest) {
                    Nearest = Mathf.Abs(Button.localPosition.x - Pos[i]);
                    _Pos = i;
                }
            }
            PlayerPrefs.SetInt("Panels", _Pos);
            Global_Controller.Panels = _Pos;
        }
	}
}

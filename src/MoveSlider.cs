/*
 * Turns drags on a quad into a slider value that sets the knob position, a shader cut-off and the
 * music volume. The quad's screen rectangle is recomputed every frame.
 */
using UnityEngine;
using AIS;

public class MoveSlider : MonoBehaviour {

	public Transform _trans;
	public Camera cam;
	private Rect rc;
	public float Rate;
    public AudioSource MusicSource;

	void Start(){
		rc=ScreenX.FindRectFromQuad(transform, cam);
	}

	void Update(){
		rc=ScreenX.FindRectFromQuad(transform, cam);
	}

	void OnMouseDrag(){
		if(rc.Contains(InputX.mousePosition)){
						Vector3 pos;
						pos = InputX.mousePosition;
						pos = cam.ScreenToWorldPoint (pos) - transform.position;
						pos.x /= transform.localScale.x;
						pos.x = Mathf.Clamp (pos.x, -0.47f, 0.47f);
                        // Rate runs from 0 to 0.94; the middle, x 0, gives 0.47 and a volume of
                        // about 0.52.
                        Rate = pos.x -(-0.47f);
						_trans.localPosition = new Vector3 (pos.x, _trans.localPosition.y, _trans.localPosition.z);
						GetComponent<Renderer> ().material.SetFloat ("_CutOff", 1 - Rate );
			}

        MusicSource.volume = Rate / 0.9f;
        SoundConttroler.Instance.SaveVolume();
	}

}

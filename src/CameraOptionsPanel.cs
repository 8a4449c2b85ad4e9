/*
 * Lets UI buttons pick the camera mode by making exactly one of the three Globals flags true and
 * passing it to mainCam. It colours the buttons to match and maps the depth slider to
 * Globals.CamPosZ.
 */
using UnityEngine;
using UnityEngine.UI;


public class CameraOptionsPanel : MonoBehaviour {

	public Image camAutoBtn,camManualBtn;
	public Text camMixedBtn;
	public Slider zPosSlider;
	public Color32 active, inactive;
	public CameraMove mainCam;

	public void cameraOptionsUdate(){
		if (Globals.CameraAuto) {
			camAutoBtn.color = active;
		} else {
			camAutoBtn.color = inactive;
		}
		if (Globals.CameraPhone) {
			camManualBtn.color = active;
		} else {
			camManualBtn.color = inactive;
		}
		if (Globals.CameraMix) {
			camMixedBtn.color = active;
		} else {
			camMixedBtn.color = inactive;
		}
	}

	public void cameraAuto(){
		Globals.CameraAuto = true;
		Globals.CameraPhone = false;
		Globals.CameraMix = false;
		mainCam.globalsCamOptionHasChaneged ();
	}

	public void cameraManual(){
		Globals.CameraAuto = false;
		Globals.CameraPhone = true;
		Globals.CameraMix = false;
		mainCam.globalsCamOptionHasChaneged ();
	}

	public void cameraMixed(){
		Globals.CameraAuto = false;
		Globals.CameraPhone = false;
		Globals.CameraMix = true;
		mainCam.globalsCamOptionHasChaneged ();
	}

	public  void changeZSelection(){
		// The slider holds a positive distance, so 20 gives z = -20; the new depth is used when
		// CameraMove builds its next target.
		Globals.CamPosZ = zPosSlider.value * -1;

		if (Globals.CameraAuto || Globals.CameraMix) {
			mainCam.GetCoordinates ();
		}
			
	}

	private void Start(){
		zPosSlider.value = -Globals.CamPosZ;
	}

	private void Update(){
	}

}

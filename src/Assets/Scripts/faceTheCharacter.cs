/*
 * Moves this object between two poses: its own pose at scene start and the pose of startingCamera.
 * Start records both and then snaps to the camera pose. getBackToOriginal and goToStarting begin a
 * timed blend that Update advances each frame, while goToStartingNOW jumps straight to the camera
 * pose.
 */
using UnityEngine;

public class faceTheCharacter : MonoBehaviour {
	
	private Vector3 originalTransformPosition;
	private Quaternion originalTransformRotation;
	public Camera startingCamera;
	private Vector3 startingCameraTransformPosition;
	private Quaternion startingCameraTransformRotation;
	private float cameraPositionMovement;
	public float cameraSpeed = 0.5f;
	private bool inTransition;
	
	/// <summary>
	/// Any value other than backToOriginal makes Update blend toward the starting camera pose.
	/// </summary>
	private string direction = "backToOriginal";
	
	void  Start (){
		originalTransformPosition = transform.position;
		originalTransformRotation = transform.rotation;
		startingCameraTransformPosition = startingCamera.transform.position;
		startingCameraTransformRotation = startingCamera.transform.rotation;
		
		transform.position = startingCameraTransformPosition;
		transform.rotation = startingCameraTransformRotation;
	}
	
	void  Update (){
		if (inTransition){
			// cameraPositionMovement runs from 0 to 1 at cameraSpeed per second, so the default
			// 0.5 gives a two-second blend. The last step may pass 1, which Lerp clamps, and the
			// blend then stops advancing.
			if (cameraPositionMovement < 1){
				cameraPositionMovement += cameraSpeed * Time.deltaTime;
				if (direction == "backToOriginal"){
					transform.position = Vector3.Lerp(startingCameraTransformPosition, originalTransformPosition, cameraPositionMovement);
					transform.rotation = Quaternion.Lerp(startingCameraTransformRotation, originalTransformRotation, cameraPositionMovement);
				}else{
					transform.position = Vector3.Lerp(originalTransformPosition, startingCameraTransformPosition, cameraPositionMovement);
					transform.rotation = Quaternion.Lerp(originalTransformRotation, startingCameraTransformRotation, cameraPositionMovement);
				}
				
			}
		}
	}
	
	public virtual  void  getBackToOriginal (){
		inTransition = true;
		direction = "backToOriginal";
		cameraPositionMovement = 0;
	}
	
	public virtual  void  goToStarting (){
		inTransition = true;
		direction = "goToStarting";
		cameraPositionMovement = 0;
	}
	
	public virtual  void  goToStartingNOW (){
		transform.position = startingCameraTransformPosition;
		transform.rotation = startingCameraTransformRotation;
	}

}

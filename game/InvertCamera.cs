/*
 * Mirrors the attached camera's view left to right while cameraInverted is set. changeCam toggles
 * the flag, and the per-frame render callbacks read it to build the projection and the culling
 * state.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Camera))]
[Serializable]
public class InvertCamera : MonoBehaviour
{
	public bool cameraInverted;
	
	//Use this for initialization
	public void Start()
	{
		
	}

	public virtual void changeCam() {
		if(cameraInverted)
			correctMainCamera();
		else
			invertMainCamera();
	}
	
	public virtual void invertMainCamera ()
	{
		cameraInverted = true;
	}
	
	public virtual void correctMainCamera ()
	{
		cameraInverted = false;
	}

	public void OnPreCull()  {
		if(cameraInverted) {
			// Resetting first makes the scale apply to a fresh projection each frame rather than
			// compounding on last frame's result.
			GetComponent<Camera>().ResetWorldToCameraMatrix ();
			GetComponent<Camera>().ResetProjectionMatrix ();
			// Scaling x by -1 mirrors the image horizontally.
			GetComponent<Camera>().projectionMatrix = GetComponent<Camera>().projectionMatrix * Matrix4x4.Scale (new Vector3 (-1, 1, 1));
		} else {
			GetComponent<Camera>().ResetWorldToCameraMatrix ();
			GetComponent<Camera>().ResetProjectionMatrix ();
			GetComponent<Camera>().projectionMatrix = GetComponent<Camera>().projectionMatrix * Matrix4x4.Scale (new Vector3 (1, 1, 1));
		}
	}
	
	public void OnPreRender ()
	{
		// A mirrored projection reverses triangle winding, so backface culling is reverted for
		// this render and restored in OnPostRender.
		if(cameraInverted)
			GL.SetRevertBackfacing(true);
	}
	
	public void OnPostRender ()
	{
		if(cameraInverted)
			GL.SetRevertBackfacing(false);
	}
}

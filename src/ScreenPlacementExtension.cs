/*
 * Extension methods that move a GameObject or Transform to one of nine screen anchors, optionally
 * inset by a pixel offset, using the main camera unless another is passed. Every overload funnels
 * into DoScreenPlacement, which turns the anchor into a screen point, converts it to world space
 * at the target's current depth and assigns the position.
 */
using UnityEngine;

public static class ScreenPlacementExtension
{
	//************************************************************
	//**************************GAMEOBJECT************************
	//************************************************************
	public static void ScreenPlacement(this GameObject target, ScreenPosition position)
	{
		target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main);
	}

	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera)
	{
		target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera);
	}

	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge)
	{
		target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main);
	}
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera);
	}

	
	
	//************************************************************
	//**************************TRANSFORM*************************
	//************************************************************
	public static void ScreenPlacement(this Transform target, ScreenPosition position)
	{
		target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main);
	}
	
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera)
	{
		target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera);
	}
	
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge)
	{
		target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main);
	}
	
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera);
	}

	private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		Vector3 newPlacement = Vector3.zero;
		// Depth is the target's z minus the camera's z; for an unrotated camera looking down +z,
		// ScreenToWorldPoint at this distance keeps the target's own z.
		float distanceToCamera = -renderingCamera.transform.position.z + target.position.z;
		// Offsets move inward from the chosen edge: x is added on the left and subtracted on the
		// right, while y is subtracted from the top but added from the bottom. Example on
		// 1920x1080 with offset (20, 30): UpperRight gives screen point (1900, 1050) and LowerLeft
		// gives (20, 30).
		switch(position)
		{
		case ScreenPosition.UpperLeft:
			newPlacement = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height-pixelsFromEdge.y, distanceToCamera));
			break;
			
		case ScreenPosition.UpperMiddle:
			// Screen.width/2 is integer division, so a 1081-pixel width gives centre 540 before
			// the offset is added.
			newPlacement = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2+pixelsFromEdge.x, Screen.height-pixelsFromEdge.y, distanceToCamera));
			break;
			
		case ScreenPosition.UpperRight:
			newPlacement = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width-pixelsFromEdge.x, Screen.height-pixelsFromEdge.y, distanceToCamera));
			break;
			
		case ScreenPosition.Left:
			// On the centre row y is still subtracted, so a positive offset moves the point below
			// the middle.
			newPlacement = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height/2-pixelsFromEdge.y, distanceToCamera));
			break;
			
		case ScreenPosition.Middle:
			newPlacement = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2+pixelsFromEdge.x, Screen.height/2-pixelsFromEdge.y, distanceToCamera));
			break;
			
		case ScreenPosition.Right:
			newPlacement = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width-pixelsFromEdge.x, Screen.height/2-pixelsFromEdge.y, distanceToCamera));
			break;
			
		case ScreenPosition.LowerLeft:
			newPlacement = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, pixelsFromEdge.y, distanceToCamera));
			break;
			
		case ScreenPosition.LowerMiddle:
			newPlacement = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2+pixelsFromEdge.x, pixelsFromEdge.y, distanceToCamera));
			break;
			
		case ScreenPosition.LowerRight:
			newPlacement = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width-pixelsFromEdge.x, pixelsFromEdge.y, distanceToCamera));
			break;
		}
		// An anchor that no case matches leaves newPlacement at Vector3.zero, putting the object
		// at the world origin.
		target.transform.position = newPlacement;
	}
}

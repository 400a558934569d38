/*
 * Keeps an on-screen pointer for a map node. Each frame it projects the node to screen space,
 * clamps the position inside margins derived from the arrow size, and shows the arrow aimed at the
 * node only while the node's marker is not visible. Clicking it turns the main camera to the node
 * unless the camera is already tweening.
 */
using UnityEngine;

public class UIQuestPointer : MonoBehaviour {

    public LocationNodeComponent Node;
    public UISprite ArrowSprite;

    private Vector2 _assetOffset;

    void Start()
    {
        // Scales the arrow's height from a 1280-pixel reference to the current screen; e.g. a
        // 64-pixel arrow on a 720-pixel screen gives 64 / 1280 * 720 = 36.
        float ratio = (ArrowSprite.height / 1280f) * Screen.height;
       float offsetY = ratio;
        float offsetX = ratio;

        // With that ratio of 36, the margins are 18 horizontally and 61.2 vertically.
        _assetOffset = new Vector2(offsetX / 2, offsetY*1.7f);

        // Called once here so the pointer is placed before the first regular Update.
        Update();
    }

    void Update()
    {
        if (Node != null)
        {
            Vector3 pos = Camera.main.WorldToScreenPoint(Node.transform.position);
            // A point behind the camera has negative z. Negating x and y flips its mirrored
            // projection so the clamp pushes the pointer toward the opposite screen edge.
            if (pos.z < 0)			
            {
				pos.x *= -1;
				pos.y *= -1;
			}			
			
			// Fixed depth used when converting back into the UI camera's world space.
			pos.z = 1;

            Vector3 newPos = pos;
            newPos.x = Mathf.Clamp(newPos.x, _assetOffset.x, Screen.width - _assetOffset.x);
            newPos.y = Mathf.Clamp(newPos.y, _assetOffset.y, Screen.height - _assetOffset.y);			

            if (UICamera.mainCamera != null)
            {
				transform.position = UICamera.mainCamera.ScreenToWorldPoint(newPos);
                
                if (Node.MarkerVisible)
                {
                    ArrowSprite.gameObject.SetActive(false);
                }
                else
                {
                    // Aims at the unclamped position, so the arrow points toward the node while
                    // the pointer itself sits at the screen edge.
                    transform.LookAt(UICamera.mainCamera.ScreenToWorldPoint(pos), Vector3.left);
                    ArrowSprite.gameObject.SetActive(true);
                }
            }
        }
    }

    public void OnClick()
    {
		// Clicks during a camera tween are ignored. Otherwise SpringPosition is disabled before
		// CameraDrag turns the camera to the node.
		if (!LeanTween.isTweening (Camera.main.gameObject)) {
			SpringPosition pos = Camera.main.GetComponent<SpringPosition> ();
			if (pos != null) {
				pos.enabled = false;
			}
			CameraDrag cam = Camera.main.GetComponent<CameraDrag> ();
			if (cam != null) {
				cam.LookAtPosition (Node.transform.position);
			}
		}
    }
}

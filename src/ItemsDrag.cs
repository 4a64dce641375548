/*
 * Lets one UI item at a time be dragged with the pointer, then tweens it back to where the drag
 * began. BeginDrag records the item and its local position, Drag makes it follow the pointer, and
 * EndDrag sends it back over 0.25 s and frees it for the next drag. Items tagged NotMove are
 * ignored.
 */
using UnityEngine.UI;
using UnityEngine;
using EasyMobile;

public class ItemsDrag : MonoBehaviour
{
    /// <summary>
    /// Not null while a drag is in progress, so BeginDrag refuses a second item until EndDrag
    /// clears it.
    /// </summary>
    private GameObject imageToMove;
    private Vector3 ItemPos;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BeginDrag(RectTransform image)
    {
        if (image.gameObject.tag != "NotMove" && imageToMove == null)
        {
            ItemPos = image.transform.localPosition;
            imageToMove = image.gameObject;
            if (image.name == "1C(Clone)" || image.name == "5C(Clone)" || image.name == "10C(Clone)" || image.name == "25C(Clone)"
                || image.name == "50C(Clone)" || image.name == "1D(Clone)" || image.name == "2D(Clone)" || image.name == "5D(Clone)"
                || image.name == "10D(Clone)" || image.name == "20D(Clone)" || image.name == "50D(Clone)" || image.name == "100D(Clone)")
            {
                // Moving these clones to the end of their sibling list draws them over the other
                // UI while they are dragged.
                image.transform.SetAsLastSibling();
            }
        }
    }

    public void Drag(RectTransform image)
    {
        if (image.tag != "NotMove" && imageToMove)
        {
            // The z of 10 is the distance from the camera used to turn the pointer position into a
            // world point.
            imageToMove.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }
    }

    public void EndDrag(RectTransform image)
    {
        if (image.tag != "NotMove" && imageToMove != null)
        {
            iTween.MoveTo(imageToMove, iTween.Hash("position", ItemPos, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        // Cleared even when the item was tagged NotMove during the drag, so a note that a slot
        // accepted does not block the next drag.
        imageToMove = null;
    }
}

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class CheckingColliderButton : MonoBehaviour, IPointerClickHandler
{
    public UnityEvent onPressed;
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log(gameObject.name);

        Vector2 posOnButton;
        // A null camera suits a Screen Space Overlay canvas. The point is then tested, in world
        // space, against the PolygonCollider2D, so only clicks inside the drawn shape fire onPressed.
        RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform, eventData.position, null, out posOnButton);

        if (GetComponent<PolygonCollider2D>().OverlapPoint(transform.TransformPoint(posOnButton)))
        {
            onPressed.Invoke();
        }
    }
}

/*
 * Converts the position of one RectTransform into an anchoredPosition in another RectTransform's
 * space. It goes through screen space with a null camera, which treats world x and y as screen
 * pixels.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    public static class RectTransformExtension
    {
        public static Vector2 switchToRectTransform(this RectTransform from, RectTransform to)
        {
            Vector2 localPoint;
            var fromPivotDerivedOffset = new Vector2(from.rect.width * from.pivot.x + from.rect.xMin, from.rect.height * from.pivot.y + from.rect.yMin);
            Vector2 screenP = RectTransformUtility.WorldToScreenPoint(null, from.position);
            screenP += fromPivotDerivedOffset;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(to, screenP, null, out localPoint);
            var toPivotDerivedOffset = new Vector2(to.rect.width * to.pivot.x + to.rect.xMin, to.rect.height * to.pivot.y + to.rect.yMin);
            // Adding the target's current anchoredPosition turns the local point into a value that
            // can be assigned to its anchoredPosition.
            return to.anchoredPosition + localPoint - toPivotDerivedOffset;
        }
    }
}

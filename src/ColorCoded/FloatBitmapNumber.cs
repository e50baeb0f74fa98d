using DG.Tweening;
using UnityEngine;

namespace ColorCoded
{
    /// <summary>
    /// "+N" score popup over the local player: the number rises by height over duration seconds,
    /// then hides.
    /// </summary>
    public class FloatBitmapNumber : MonoBehaviour
    {
        public BitmapNumber number;
        public float height = 1f;
        public float duration = 1f;

        Tweener tweener;

        public void PlayAddScore(uint score)
        {
            if (tweener != null)
            {
                tweener.Kill();
            }
            number.UpdateNumber("+" + score);
            number.gameObject.SetActive(true);
            number.transform.localPosition = Vector3.zero;
            tweener = number.transform.DOLocalMoveY(height, duration);
            tweener.onComplete = () =>
            {
                tweener = null;
                number.gameObject.SetActive(false);
            };
        }
    }
}

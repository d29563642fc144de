/*
 * Provides a screen-scale helper and routines that move one RectTransform so that a chosen edge or
 * center line of it lines up with another's. CalcDistance rebuilds the target's left and bottom
 * edges from position, pivot, rect size and scale. It then works out where the moving transform's
 * pivot must sit for the requested relation and returns only the difference along one axis, which
 * Align adds to the moving transform's position. Horizontal sizes use lossyScale.x, while vertical
 * sizes use localScale.y multiplied by GetUIScale.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace Tornevex
{
    public class UIUtils
    {
        public static float GetUIScale()
        {
            // Ratio of the screen width to 640: a 1280-wide screen gives 2.0 and a 640-wide screen
            // gives 1.0.
            float _scale = Screen.width / 640f;
            return _scale;
        }

        public static void AlignTop(RectTransform from, RectTransform to)
        {
            Align(E_UI_DIS.TOP_TOP, from, to);
        }

        public static void AlignBottom(RectTransform from, RectTransform to)
        {
            Align(E_UI_DIS.BOTTOM_BOTTOM, from, to);
        }

        public static void AlignLeft(RectTransform from, RectTransform to)
        {
            Align(E_UI_DIS.LEFT_LEFT, from, to);
        }

        public static void AlignRight(RectTransform from, RectTransform to)
        {
            Align(E_UI_DIS.RIGHT_RIGHT, from, to);
        }

        public static void AlignVertical(RectTransform from, RectTransform to)
        {
            Align(E_UI_DIS.Vertical, from, to);
        }

        public static void AlignHorizontal(RectTransform from, RectTransform to)
        {
            Align(E_UI_DIS.Horizontal, from, to);
        }

        public static void AlignTopBottom(RectTransform from, RectTransform to)
        {
            Align(E_UI_DIS.TOP_BOTTOM, from, to);
        }

        public static void AlignBottomTop(RectTransform from, RectTransform to)
        {
            Align(E_UI_DIS.BOTTM_TOP, from, to);
        }

        /// <summary>
        /// Moves only along the single axis that the chosen relation affects; the other components
        /// of the offset are zero.
        /// </summary>
        public static void Align(E_UI_DIS type, RectTransform fromTranform, RectTransform toTransform)
        {
            Vector3 _pVec = CalcDistance(type, fromTranform, toTransform);
            fromTranform.position += _pVec;
        }

        public static Vector3 CalcDistance(E_UI_DIS type, RectTransform fromTransform, RectTransform toTransform)
        {
            // Left edge of the target. With position.x 100, pivot.x 0.5, width 200 and
            // lossyScale.x 1, this gives 100 - 100 = 0.
            float toLeft = toTransform.position.x - toTransform.pivot.x * toTransform.rect.width * toTransform.lossyScale.x;
            // Bottom edge of the target, with its height scaled by localScale.y and GetUIScale.
            float toBottom = toTransform.position.y - toTransform.pivot.y * toTransform.rect.height * toTransform.localScale.y * GetUIScale();

            switch (type) {
                case E_UI_DIS.TOP_TOP: {
                        // Target top minus the mover's height gives the mover's bottom, and adding
                        // the pivot's share of that height gives the mover's pivot position.
                        float y = toBottom + toTransform.rect.height * toTransform.localScale.y * GetUIScale() - fromTransform.rect.height * fromTransform.localScale.y * GetUIScale() + fromTransform.rect.height * fromTransform.localScale.y * GetUIScale() * fromTransform.pivot.y;
                        return new Vector3(0, y - fromTransform.position.y, 0);
                    }
                case E_UI_DIS.BOTTOM_BOTTOM: {
                        // Puts the mover's bottom edge on the target's bottom edge.
                        float y = toBottom + fromTransform.rect.height * fromTransform.localScale.y * GetUIScale() * fromTransform.pivot.y;
                        return new Vector3(0, y - fromTransform.position.y, 0);
                    }
                case E_UI_DIS.LEFT_LEFT: {
                        // With toLeft 0, a mover width of 100 at scale 1 and pivot 0.5, x = 50; a
                        // mover currently at 80 gets an offset of -30.
                        float x = toLeft + fromTransform.rect.width * fromTransform.lossyScale.x * fromTransform.pivot.x;
                        return new Vector3(x - fromTransform.position.x, 0, 0);
                    }
                case E_UI_DIS.RIGHT_RIGHT: {
                        float x = toLeft + toTransform.rect.width * toTransform.lossyScale.x - fromTransform.rect.width * fromTransform.lossyScale.x + fromTransform.rect.width * fromTransform.lossyScale.x * fromTransform.pivot.x;
                        return new Vector3(x - fromTransform.position.x, 0, 0);
                    }
                case E_UI_DIS.Horizontal: {
                        // Centers the mover on the target: target center minus half the mover's
                        // width, plus the pivot's share.
                        float x = toLeft + 0.5f * toTransform.rect.width * toTransform.lossyScale.x - 0.5f * fromTransform.rect.width * fromTransform.lossyScale.x + fromTransform.rect.width * fromTransform.lossyScale.x * fromTransform.pivot.x;
                        return new Vector3(x - fromTransform.position.x, 0, 0);
                    }
                case E_UI_DIS.Vertical: {
                        float y = toBottom + 0.5f * toTransform.rect.height * toTransform.localScale.y * GetUIScale() - 0.5f * fromTransform.rect.height * fromTransform.localScale.y * GetUIScale() + fromTransform.rect.height * fromTransform.localScale.y * GetUIScale() * fromTransform.pivot.y;
                        return new Vector3(0, y - fromTransform.position.y, 0);
                    }
                case E_UI_DIS.TOP_BOTTOM: {
                        // Places the mover's top edge on the target's bottom edge, so the mover
                        // sits just below the target.
                        float y = toBottom + fromTransform.rect.height * fromTransform.localScale.y * GetUIScale() * fromTransform.pivot.y - fromTransform.rect.height * fromTransform.localScale.y * GetUIScale();
                        return new Vector3(0, y - fromTransform.position.y, 0);
                    }
                case E_UI_DIS.BOTTM_TOP: {
                        // The terms reduce to target top + pivot.y * mover height, which puts the
                        // mover's bottom edge on the target's top edge.
                        float y = toBottom + toTransform.rect.height * toTransform.localScale.y * GetUIScale() - fromTransform.rect.height * fromTransform.localScale.y * GetUIScale() + fromTransform.pivot.y * fromTransform.rect.height * fromTransform.localScale.y * GetUIScale() + fromTransform.rect.height * fromTransform.localScale.y * GetUIScale();
                        return new Vector3(0, y - fromTransform.position.y, 0);
                    }
                case E_UI_DIS.RIGHT_LEFT: {
                        // The terms reduce to target right + pivot.x * mover width, which puts the
                        // mover's left edge on the target's right edge.
                        float x = toLeft + toTransform.rect.width * toTransform.lossyScale.x - fromTransform.rect.width * fromTransform.lossyScale.x + fromTransform.rect.width * fromTransform.lossyScale.x * fromTransform.pivot.x + fromTransform.rect.width * fromTransform.lossyScale.x;
                        return new Vector3(x - fromTransform.position.x, 0, 0);
                    }
                case E_UI_DIS.LEFT_RIGHT: {
                        // Places the mover's right edge on the target's left edge.
                        float x = toLeft + fromTransform.rect.width * fromTransform.lossyScale.x * fromTransform.pivot.x - fromTransform.rect.width * fromTransform.lossyScale.x;
                        return new Vector3(x - fromTransform.position.x, 0, 0);
                    }
                default:
                    // An unhandled value gives a zero offset, so Align leaves the position
                    // unchanged.
                    return new Vector3(0, 0, 0);
            }
        }
    }
}

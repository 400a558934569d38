/*
 * Animates a numeric UILabel: SetValue writes a number at once, while UpdateValue counts the shown
 * number from the last target to the new one with LeanTween, then pulses the label's scale and
 * returns it to normal. _currentValue is the start point of the next count, and _format and
 * _countTweenId are shared between UpdateValue and the per-frame text callback. Init should run
 * first when _label is not assigned.
 */
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge
{
    public class UILabelValueTweener : MonoBehaviour 
    { 
        [SerializeField] private UILabel _label;
        [SerializeField] private float _numberTweenTime = 0.4f;

        [SerializeField] private float _numberScaleTime = 0.2f;
        [SerializeField] private float _numberScaleUpRatio = 1.5f;
        [SerializeField] private float _numberScaleDownRatio = 0.75f;

        private float _currentValue;
        private string _format;
        private int _countTweenId = -1;

        public UILabelValueTweener()
        {
        }

        public void Init()
        {
            if (_label == null)
            {
                // Falls back to the first UILabel among the children, inactive ones included; with
                // no such child the array is empty and indexing it throws.
                _label = GetComponentsInChildren<UILabel>(true)[0];
            }
        }

        public void SetValue(float value, string format = "{0}")
        {
            // Cancels every tween on the label, so no running count or scale overwrites the text
            // and scale set here.
            LeanTween.cancel(_label.gameObject);
            _label.transform.localScale = Vector3.one;
            _label.text = string.Format(format, value);
            _currentValue = value;
        }

        public void UpdateValue(float value, string format = "{0}", Action animCompleted = null)
        {
            // An unchanged value skips the animation but still runs the callback, so a caller
            // waiting on it still gets it.
            if (_currentValue == value)
            {
                if (animCompleted != null)
                {
                    animCompleted();
                }

                return;
            }

            _format = format;

            float numberTotalTweenTime = GetCurrencyNumberTweenTime(Mathf.Abs(value - _currentValue));
            // Each scale leg takes half of _numberScaleTime, so the out-and-back pulse lasts
            // _numberScaleTime in all.
            float numberScaleTime = _numberScaleTime / 2.0f;
            float numberScaleRatio = (_currentValue < value) ? _numberScaleUpRatio : _numberScaleDownRatio;

            // Stops a count that is still running, so two counts don't write the text at once.
            if (_countTweenId >= 0)
            {
                LeanTween.cancel(_label.gameObject, _countTweenId);
            }

            _countTweenId = LeanTween.value(_label.gameObject, UpdateTextValue, _currentValue, value, numberTotalTweenTime)
                     .setEase(LeanTweenType.linear).id;

            // The pulse starts only after the count finishes.
            LeanTween.scale(_label.gameObject, Vector3.one * numberScaleRatio, numberScaleTime)
                     .setEase(LeanTweenType.easeOutCubic)
                     .setDelay(numberTotalTweenTime);

            // animCompleted runs when the label is back at normal scale, which ends the whole
            // animation.
            LeanTween.scale(_label.gameObject, Vector3.one, numberScaleTime)
                     .setEase(LeanTweenType.easeInCubic)
                     .setDelay(numberTotalTweenTime + numberScaleTime)
                     .setOnComplete(animCompleted);

            // Stored at once rather than when the tween ends, so a later call counts from this
            // target.
            _currentValue = value;
        }

        /// <summary>
        /// Time grows in a straight line with the size of the change up to 100: a change of 25 with
        /// the default 0.4 gives 0.1 seconds, and any change over 100 takes the full 0.4.
        /// </summary>
        private float GetCurrencyNumberTweenTime(float value)
        {
            if (value > 100.0f)
            {
                return _numberTweenTime;
            }
            else
            {
                return ((value / 100.0f) * _numberTweenTime);
            }
        }

        private void UpdateTextValue(float v)
        {
            // Values between start and target are rounded to whole numbers, while SetValue formats
            // the raw float.
            _label.text = string.Format(_format, Mathf.RoundToInt(v));
        }
    }
}

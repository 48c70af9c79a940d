/*
 * Forwards Unity pointer press, release and click events on this object to three
 * inspector-assigned UnityEvents, logging press and release to the console.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class WeaponXI_EventTrigger : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
	public UnityEvent OnClick;
	public UnityEvent OnPress;
	public UnityEvent OnRelease;
	
	public void OnPointerUp (PointerEventData eventData){Debug.Log ("You released on " + gameObject.name);OnRelease.Invoke ();}
	public void OnPointerDown (PointerEventData eventData){Debug.Log ("You pressed down on " + gameObject.name);OnPress.Invoke ();}
	/// <summary>
	/// Unity raises a click only when press and release both land on this object, and after the
	/// release.
	/// </summary>
	public void OnPointerClick (PointerEventData eventData){OnClick.Invoke ();}
}

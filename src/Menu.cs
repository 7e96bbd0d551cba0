/*
 * Wraps a UI panel whose Animator bool isOpen drives its open and close animations. Every frame,
 * the panel becomes interactive and blocks raycasts only while animator layer 0 is in the state
 * named Open.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu: MonoBehaviour {

	private Animator _animator;
	private CanvasGroup _canvasGroup;

	/// <summary>
	/// Reads and writes through _animator, which is only assigned in Awake.
	/// </summary>
	public bool isOpen{
		get{ return _animator.GetBool("isOpen");} 
		set{ _animator.SetBool("isOpen",value);}
	}


	public void Awake(){
		_animator = GetComponent<Animator>();
		_canvasGroup = GetComponent<CanvasGroup>();


		// Setting both offsets to zero makes the panel's edges match its anchors, so it fills the
		// anchored area.
		var rectTrans = GetComponent<RectTransform>();
		rectTrans.offsetMax = rectTrans.offsetMin = new Vector2(0, 0);
	}


	public void Update() {

		AnimatorStateInfo currentState = _animator.GetCurrentAnimatorStateInfo(0);

		if (currentState.IsName("Open"))
		{
			_canvasGroup.interactable = _canvasGroup.blocksRaycasts = true;
		}
		else
		{
			_canvasGroup.interactable = _canvasGroup.blocksRaycasts = false;
		}

	}


}

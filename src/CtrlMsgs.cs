/*
 * Hooks a dialog panel into the sequence: ReadyToEnd clears this panel's TextWriter and asks the
 * CtrlInitMsg on InitMsg to show the next dialog.
 */
using UnityEngine;

public class CtrlMsgs : MonoBehaviour
{
	public GameObject InitMsg;

	public GameObject TapContainer;

	private void Start()
	{
		GetComponent<Animator>().applyRootMotion = false;
	}

	private void Update()
	{
	}

	public void ReadyToEnd()
	{
		GetComponentInChildren<TextWriter>().Reset();
		InitMsg.GetComponent<CtrlInitMsg>().PlayNext();
	}
}

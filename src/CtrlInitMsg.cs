/*
 * Runs a level's opening sequence: a chain of dialog panels, an optional tutorial message, a
 * one-time control-scheme choice and then the ready/go object. Start picks where the sequence
 * begins. Each dialog moves on when its CtrlMsgs calls PlayNext, and Update turns a tap into
 * either finishing the typed text or hiding the panel. The shared index current runs from -1
 * through gameMsgs, and textMsg and charFrame are read at that same index, so each needs at least
 * as many entries as gameMsgs.
 */
using UnityEngine;

public class CtrlInitMsg : MonoBehaviour
{
	public bool showMsg = false;

	public bool showDialogs = false;

	public GameObject GameReadyGO;

	public GameObject ProtaMsg;

	public GameObject EnemMsg;

	public GameObject TapMsg;

	public GameObject MessageTutorial;

	public GameObject Controls;

	public GameObject[] gameMsgs;

	public string[] textMsg;

	public int[] charFrame;

	private int current = -1;

	private void Start()
	{
		// The bound of 23 keeps currentLevel + 1 inside the 24-entry levels array; when the next
		// level is already unlocked, this counts as a retry and the dialogs are skipped.
		if (GameVar.currentLevel < 23 && GameVar.levels[GameVar.currentLevel + 1])
		{
			GameVar.isRetry = true;
		}
		if (GameVar.isRetry)
		{
			GameVar.isRetry = false;
			ProtaMsg.SetActive(false);
			EnemMsg.SetActive(false);
			TapMsg.SetActive(false);
			MessageTutorial.SetActive(false);
			ShowReadyGo();
		}
		else if (!showDialogs && !showMsg)
		{
			ShowReadyGo();
		}
		else if (showDialogs)
		{
			PlayNext();
		}
		else
		{
			MessageTutorial.SetActive(true);
		}
	}

	private void Update()
	{
		// A tap on text that is still typing only reveals it in full; a second tap, once the text
		// is ready, plays the hide animation.
		if (Input.GetMouseButtonDown(0) && current >= 0 && current < gameMsgs.Length)
		{
			TextWriter textWriter = gameMsgs[current].GetComponentInChildren<TextWriter>();
			if (textWriter.isTextReady)
			{
				textWriter.showTap = false;
				gameMsgs[current].GetComponent<Animator>().SetBool("shouldHide", true);
				gameMsgs[current].GetComponent<CtrlMsgs>().TapContainer.SetActive(false);
			}
			else
			{
				textWriter.ShowFullText();
			}
		}
	}

	public void PlayNext()
	{
		if (current != 0 && current > -1)
		{
			gameMsgs[current].GetComponentInChildren<TextWriter>().Reset();
		}
		current++;
		// Once current runs one past the last panel, the tutorial is shown if showMsg is set,
		// otherwise the ready sequence.
		if (current != gameMsgs.Length)
		{
			TextWriter textWriter = gameMsgs[current].GetComponentInChildren<TextWriter>();
			gameMsgs[current].GetComponentInChildren<MsgSprites>().ChangeSprite(charFrame[current]);
			textWriter.Message = textMsg[current];
			textWriter.isComponentActive = true;
			gameMsgs[current].GetComponent<Animator>().SetBool("shouldHide", false);
		}
		else if (showMsg)
		{
			ProtaMsg.SetActive(false);
			EnemMsg.SetActive(false);
			TapMsg.SetActive(false);
			MessageTutorial.SetActive(true);
		}
		else
		{
			ShowReadyGo();
		}
	}

	public void ClickTutorial()
	{
		MessageTutorial.GetComponentInChildren<Animator>().SetBool("shouldHide", true);
	}

	public void ShowReadyGo()
	{
		// The first call in a session shows the controls chooser and clears the flag, so a later
		// call takes this branch: it starts the ready/go object and switches this controller off.
		if (!GameVar.firstTimeController)
		{
			MessageTutorial.SetActive(false);
			Controls.SetActive(false);
			GameReadyGO.SetActive(true);
			gameObject.SetActive(false);
			return;
		}
		GameVar.firstTimeController = false;
		MessageTutorial.SetActive(false);
		Controls.SetActive(true);
	}

	/// <summary>
	/// Both choices store the scheme in GameVar.isVirtualMove and then play the chooser's hide
	/// animation.
	/// </summary>
	public void ClickButtons()
	{
		GameVar.isVirtualMove = false;
		Controls.GetComponentInChildren<Animator>().SetBool("shouldHide", true);
	}

	public void ClickVirtualPad()
	{
		GameVar.isVirtualMove = true;
		Controls.GetComponentInChildren<Animator>().SetBool("shouldHide", true);
	}
}

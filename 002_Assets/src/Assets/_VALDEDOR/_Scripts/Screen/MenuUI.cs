/*
 * Handles the back, previous, next and tutorial buttons of the stage-select menu by passing each
 * press to the StageSelecUIManager singleton. Init attaches the press listeners and registers the
 * click sound clips. Each handler ignores the press while a stage detail is shown, while a yes/no
 * popup is open, or before the manager reports it has launched. Back and tutorial first destroy
 * the continue arrow object if one exists; back then loads the main scene, and tutorial starts
 * episode 0, stage 0 on Normal through the stage detail UI.
 */
using UnityEngine;


// 타이틀에서 띄워지는 메뉴 
public class MenuUI : Screen2D
{
	public Button2D _btnBack;
	public Button2D _btnNext;
	public Button2D _btnPrev;
	public Button2D _btnTutorial;

	public static Vector3 s_BUTTON_DIFFPOS = Vector3.zero;

	protected override void Init()
	{		
		_btnBack.AddEventListener("press", OnBack);
		_btnNext.AddEventListener("press", OnNext);
		_btnPrev.AddEventListener("press", OnPrev);
		_btnTutorial.AddEventListener("press", OnTutorial);

		// InitButtonSounds returns false on the first clip that fails to register, and the assert
		// then fires; a button whose sound is missing or has an empty name is skipped and gets no
		// sound path.
		if(false == InitButtonSounds())
			cUtility.Assert(false);		
	}

	public void OnBack(Event2D e)
	{
		// Every handler here opens with this same three-part guard, so a press does nothing while
		// the detail panel or a popup is up, or before launch.
		if(	StageSelecUIManager.s_Inst._IsStageDetail ||
			StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow ||
			false == StageSelecUIManager.s_Inst._bLaunched)
			return;

		// _ClickSoundStr was set by InitButtonSounds, and the effect plays at the first camera's
		// position.
		SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnBack._ClickSoundStr);

		//삭제 해야할 arrow 오브젝트가 있으면 삭제
		if(null != GameObject.Find(ContinueObject.s_CONTINUEOBJ_NAME))
			Destroy(GameObject.Find(ContinueObject.s_CONTINUEOBJ_NAME));
		
		Application.LoadLevel("Scene_Main");
	}

	public void OnPrev(Event2D e) 
	{
		if(	StageSelecUIManager.s_Inst._IsStageDetail ||
			StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow ||
			false == StageSelecUIManager.s_Inst._bLaunched)
			return;
		
		SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnPrev._ClickSoundStr);		
		StageSelecUIManager.s_Inst.OnShowPrevList();
	}

	public void OnNext(Event2D e) 
	{
		if(	StageSelecUIManager.s_Inst._IsStageDetail ||
			StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow ||
			false == StageSelecUIManager.s_Inst._bLaunched)
			return;

		SoundManager.s_Inst.PlayEffect(Camera.allCameras[0].transform.position, _btnNext._ClickSoundStr);
		StageSelecUIManager.s_Inst.OnShowNextList();
	}

	public void OnTutorial(Event2D e)
	{
		if(	StageSelecUIManager.s_Inst._IsStageDetail ||
			StageSelecUIManager.s_Inst._YesNoPopupUI._IsPopupShow ||
			false == StageSelecUIManager.s_Inst._bLaunched)
			return;
	
		//삭제 해야할 arrow 오브젝트가 있으면 삭제
		if(null != GameObject.Find(ContinueObject.s_CONTINUEOBJ_NAME))
			Destroy(GameObject.Find(ContinueObject.s_CONTINUEOBJ_NAME));

		// SetStageLoad rejects only negative values, so 0 and 0 pass its check and go straight to
		// the load countdown without opening the detail popup.
		StageSelecUIManager.s_Inst._StageDetailUI.SetStageLoad(0, 0, eDIFFICULTY.Normal);
	}

	private bool InitButtonSounds()
	{
		string szButtonPath = SoundManager.s_PATH_BUTTONSOUNDPATH;
		
		SoundManager SoundInst = SoundManager.s_Inst;
		// If the sound singleton is not set yet, it is taken from the object named "AudioManager"
		// and stored back into the static so later calls share it.
		if(null == SoundManager.s_Inst)
		{
			SoundManager.s_Inst = GameObject.Find("AudioManager").GetComponent<SoundManager>();
			SoundInst = SoundManager.s_Inst;
		}
		
		//url static 복제하지 않도록 string 버퍼에 복사
		string szClip;
		
		// The clip path is the button sound path prefix plus the clip asset name, and the result
		// is stored on the button for PlayEffect.
		if(null != _btnBack._ClickSound && false == cUtility.IsEmptyString(_btnBack._ClickSound.name))
		{
			szClip = szButtonPath + _btnBack._ClickSound.name;
			_btnBack._ClickSoundStr = szClip;
			if(false == SoundInst.AddClip(szClip))
				return false;
		}
		
		if(null != _btnNext._ClickSound && false == cUtility.IsEmptyString(_btnNext._ClickSound.name))
		{
			szClip = szButtonPath + _btnNext._ClickSound.name;
			_btnNext._ClickSoundStr = szClip;
			if(false == SoundInst.AddClip(szClip))
				return false;
		}
		
		if(null != _btnPrev._ClickSound && false == cUtility.IsEmptyString(_btnPrev._ClickSound.name))
		{
			szClip = szButtonPath + _btnPrev._ClickSound.name;
			_btnPrev._ClickSoundStr = szClip;
			if(false == SoundInst.AddClip(szClip))
				return false;
		}
		
		
		return true;
	}
}

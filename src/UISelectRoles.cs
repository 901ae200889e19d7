/*
 * Drives role creation. The gender controller picks Sex, the random button joins one entry from
 * each of two nickname lists, and submit sends a create role request with the name and sex. The
 * pending choice lives in the roleInfo struct, where Sex -1 means no gender is chosen and blocks
 * the request. Server rejections arrive as ErrorEvent and are mapped to tip dialogs.
 */
using System;
using FairyGUI;
using WelvoLor;
using NConfig;
using NFramework;
using NNetLogic;
using NUIExport.UISelectRoles;
using NUIInternal;
using UnityEngine;
using UIMessageBox = NUIInternal.UIMessageBox;

public class UISelectRoles : UIWindowTemplate<UISelectRoles, NUIExport.UISelectRoles.UI_main>
{
	/// <summary>
	/// Camera and render texture taken from the selected model in SelectRole to show it in
	/// m_RoleModel.
	/// </summary>
	private Camera _camera;
	private RenderTexture _renderTexture;
	private NewRoleInfo roleInfo;

	private GameObject girlePlayer;
	private GameObject boyPlayer;

	NUIInternal.UIMessageBox message_Box;

	public UISelectRoles() : base(UI_main.CreateInstance)
	{
		UIManager.AddPackage("UISelectRoles");
	}

	protected override void OnInit()
	{
		base.OnInit();

		NEventSystem.UI.AddListener(OnEvent);

		// Starts with gender index 1, which InitShowRole passes on to SelectRole.
		mainComp.m_c_Gender.selectedIndex = 1;
		InitShowRole();
		mainComp.m_btn1.visible = false;
		mainComp.m_btn2.visible = false;
		// m_btn2 selects sex 1, although both gender buttons are hidden just above.
		mainComp.m_btn2.onClick.Set(() => { SelectRole(1); });

		mainComp.m_BtnRandom.onClick.Set(() =>
		{
			//只取中间给定二字
			string stringA = LanguageReader.NickNameA[UnityEngine.Random.Range(0, LanguageReader.NickNameA.Count)].CN;
			// Random.Range with int bounds excludes the upper bound, so each index falls between 0
			// and Count-1.
			string stringB = LanguageReader.NickNameB[UnityEngine.Random.Range(0, LanguageReader.NickNameB.Count)].CN;
			mainComp.m_NickName.text = stringA + stringB;
		});

		mainComp.m_info.visible = false;//隐藏02_21
		mainComp.m_BtnSubmit.onClick.Set(() =>
		{
			// roleInfo is a struct field, so writing RoleName changes the stored value directly;
			// CreateRole then receives a copy.
			roleInfo.RoleName = mainComp.m_NickName.text;
			CreateRole(roleInfo);
		});
	}

	protected override void OnDisposed()
	{
		base.OnDisposed();
		NEventSystem.UI.DelListener(OnEvent);
	}
    protected override void OnUpdate()
    {
    }

    public override void OnPopLeaveWindowStack()
	{
		base.OnPopLeaveWindowStack();
	}

	private void InitShowRole()
	{
		// Sex -1 means no gender yet; CreateRole refuses to send while it stays -1.
		roleInfo = new NewRoleInfo();
		roleInfo.Sex = -1;
		SelectRole(mainComp.m_c_Gender.selectedIndex);
	}

	#region 性别选择 选择角色	

	/// <summary>
	/// Hides the model image and records sex 1. The display branch needs a player object with a
	/// child Camera whose targetTexture is set before m_RoleModel is shown.
	/// </summary>
	private void SelectRole(int sex)
	{
		GameObject player = null;
		
		mainComp.m_RoleModel.visible = false;
		if (sex == 0)
		{
		}
		else if (sex == 1)
		{
			roleInfo.Sex = sex;
		}


		// 如果被选择了当前角色
		if (player != null)
		{
			roleInfo.Sex = sex;
			roleInfo.RoleObj = player;

			_camera = player.GetComponentInChildren<Camera>();
			_renderTexture = _camera.targetTexture;
            

            if (_renderTexture != null)
            {
                mainComp.m_RoleModel.visible = true;
                mainComp.m_RoleModel.texture = new NTexture(_renderTexture);
            }
        }
    }

    #endregion

    private void CreateRole(NewRoleInfo roleInfo)
    {
        // Without a chosen gender, no request is sent.
        if (roleInfo.Sex == -1)
        {
            return;
        }

        // Sends the name and sex, with 0 and null for the remaining arguments.
        MsgLogin.RequestCreateRole(roleInfo.RoleName, roleInfo.Sex, 0, null);
    }

    private void OnEvent(EventKey key, params object[] event_data)
    {
        if (key.Equal(EventKeyUI.ErrorEvent))
        {
            int errorId = (int)event_data[0];
            // Duplicate role and repeated name share tip 03; any other error code is ignored here.
            switch (errorId)
            {
                case (int)ErrCode.MGS_ERR_ROLE_DUPLICATE:
                    ShowDialogBox("CreateRoleTips_03");
                    break;
                case (int)ErrCode.MGS_ERR_NAME_REPEAT:                    
                    ShowDialogBox("CreateRoleTips_03");
                    break;
                case (int)ErrCode.MGS_ERR_NAME_INVALID:
                    ShowDialogBox("CreateRoleTips_01");
                    break;                  
                case (int)ErrCode.MGS_ERR_NAME_EXISTS:
                    ShowDialogBox("CreateRoleTips_02");
                    break;
                case (int)ErrCode.MGS_ERR_NAME_EXCEED:
                    ShowDialogBox("CreateRoleTips_04");
                    break;               
                default:
                    break;
            }
        }
    }

    private struct NewRoleInfo
	{
		public string RoleName;
		public int Sex;
		public GameObject RoleObj;
	}

    private void ShowDialogBox(string strIndex)
    {
        // Passes strIndex to the alert with no callback.
        UIMessageBox.Alert(strIndex, (Action)null);
    }
}

/*
 * Static hooks that apply server item changes to the user profile and refresh main-screen
 * indicators. Befor clears a type's id-to-item map. End marks the type finished and, for tasks and
 * items, refreshes red points. Update and delete check whether a key is already present before
 * changing the profile. UI refreshes are deferred one frame through DoFrameLater.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using obneto.game;
using obneto.game.tcp.pro;
using msgmodel;

namespace obneto.game.tcp.pro
{
	public class OPUserPItem
	{
		public static void DoChangePitemsEnd(uint type)
		{
			UserManager.GetUserProfile().UpdatePItemFinish(type);

			bool isFrameLater = false;
			if(type == UserProfile.Tasks_Type) { isFrameLater = true; }
			if(type == UserProfile.Items_Type) { isFrameLater = true; }
			if(isFrameLater && UIMain.GetUIMain() != null)
			{
				Scheduler.StartCoroutin(DoFrameLater(()=>{UIMain.GetUIMain().UpdateRedpoint(type);}));
			}
		}

		public static void DoChangePitemsBefor(uint type)
		{
			UserManager.GetUserProfile().ClearItemid2Pitem(type);
		}

		public static void DoUpdatePitem(uint type, ulong key, byte[] bytes)
		{
			var user = UserManager.GetUserProfile();

			// Must run before UpdatePItem, because it tests whether the key is already stored;
			// after the update, a new mail or friend would no longer look new.
			UpdateOnMainscene(type, key, user);

			user.UpdatePItem(type, key, bytes);
		}

		private static void UpdateOnMainscene(uint type, ulong key, UserProfile user)
		{
			if(Manager.curType != SceneType.MAIN) 
			{
				return;
			}
			if(type == UserProfile.Mails_Type && user.GetPMailsItem(key) == null 
				&& UIMain.GetUIMain() != null){
				Scheduler.StartCoroutin(DoFrameLater(()=>{UIMain.GetUIMain().UpdateRedpoint(type);}));
			}
			if(type == UserProfile.Friends_Type &&  user.GetPFriendsItem(key) == null){
				Scheduler.StartCoroutin(DoFrameLater(()=>{var ui = UIMain.GetUIMain(); if(ui != null) ui.UpdateFriend();}));
			}
		}
		
		private static void DeleteOnMainscene(uint type, ulong key, UserProfile user)
		{
			if(Manager.curType != SceneType.MAIN) {	return;}
			if(type == UserProfile.Friends_Type && user.GetPFriendsItem(key) != null){
				Scheduler.StartCoroutin(DoFrameLater(()=>{var ui = UIMain.GetUIMain(); if(ui != null) ui.UpdateFriend();}));
			}
		}

		public static void DoDeletePitem(uint type, ulong key)
		{
			var user = UserManager.GetUserProfile();

			// Runs before DeletPItem for the same reason: the friend must still be present to
			// count as removed.
			DeleteOnMainscene(type, key, user);
			
			user.DeletPItem(type, key);

		}


		private static IEnumerator DoFrameLater(Action doSomething)
		{
			yield return null;
			doSomething?.Invoke();
		}

	}
}

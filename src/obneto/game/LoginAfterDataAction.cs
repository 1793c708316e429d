/*
 * Named HttpAction whose success result is handed to UserManager.HandleActionresult.
 */
using msgmodel;
using ProtoBuf;
using UnityEngine;

namespace obneto.game
{
    public class LoginAfterDataAction : HttpAction
    {
        public LoginAfterDataAction(string name = "LoginAfterDataAction"):base(name)
        {
            
        }

        public override void _actionSuccess()
        {
            UserManager.HandleActionresult(this);
        }
    }
}

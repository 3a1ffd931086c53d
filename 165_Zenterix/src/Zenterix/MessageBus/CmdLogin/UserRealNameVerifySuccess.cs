  /*
   * Defines a message type with no members, so it carries no data.
   */
  using System.Windows;
  using System.Windows.Controls;
  namespace Zenterix.MessageBus.CmdLogin
  {
      public class UserRealNameVerifySuccess
      {

      }
  }

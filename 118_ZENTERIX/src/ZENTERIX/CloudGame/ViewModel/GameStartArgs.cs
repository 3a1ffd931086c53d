/*
 * Holds the startup parameters that are serialized to JSON into the enqueue and start-game
 * requests.
 */
namespace Zenterix.CloudGame.ViewModel
{
    internal class GameStartArgs
    {
        public string test_machine_ip { get; set; }

        public string app_common_data { get; set; }
        
        public bool use_new_gateway { get; set; }
        
        public string game_account { get; set; }
        
        public string game_password { get; set; }
        
        public string encrypt_method { get; set; }
    }
}

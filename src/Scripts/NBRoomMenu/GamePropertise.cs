namespace Scripts.NBRoomMenu
{
    public class GamePropertise
    {
        /// <summary>
        /// The room's current player; 0 until the room sets it.
        /// </summary>
        public static int currentplayerID;
    }
}

namespace Rage
{
    /// <summary>
    /// A player of the game, by index.
    /// </summary>
    public class Player
    {
        public int Index { get; }

        private Player(int index)
        {
            Index = index;
        }

        public static Player FromIndex(int index) => new Player(index);

        /// <summary>
        /// The player's ped, or null when there is none.
        /// </summary>
        public Ped Character => World.HandleToObject(typeof(Ped), N.U("GET_PLAYER_PED", Index)) as Ped;
    }
}

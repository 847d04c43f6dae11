namespace LANTEBEX.Service
{
    /// <summary>
    /// The auxiliary LEDs of the board.
    /// </summary>
    public class GuLED
    {
        /// <summary>
        /// LED controller part on the board.
        /// </summary>
        public enum CTRLTYPE
        {
            PCA9633,
            PCA9634
        }
    }
}

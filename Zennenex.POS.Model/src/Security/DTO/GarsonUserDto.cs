namespace Zennenex.POS.Model.Security.DTO
{
    #region Dlls

    #endregion Dlls

    /// <summary>
    /// dto for load
    /// </summary>
    public class GarsonUserDto
    {
        /// <summary>
        /// Lightweight pair used to list waiter users.
        /// </summary>
        public int  UserId { get; set; }
        public string Username { get; set; }
    }
}

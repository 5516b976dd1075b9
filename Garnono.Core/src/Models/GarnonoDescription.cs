namespace Garnono.Core.Models
{
    /// <summary>
    /// Adds nothing to GarnonoMerchandise beyond giving it its own type.
    /// </summary>
    public class GarnonoDescription : GarnonoMerchandise
    {
    }
}

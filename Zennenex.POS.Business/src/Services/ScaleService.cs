using Zennenex.POS.Business.Interfaces;
namespace Zennenex.POS.Business.Services
{
    public class ScaleService
    {
        private IScaleService _scale;
        private string _portName = "";

        public ScaleService(string portName)
        {
            _portName = portName;
        }
        public IScaleService GetScale()
        {
            // Each call builds a fresh LandaroScaleService on the stored port, replacing any earlier
            // instance held here.
            _scale = new LandaroScaleService(_portName);
            return _scale;
        }
    }

}

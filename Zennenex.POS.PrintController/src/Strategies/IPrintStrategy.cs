/*
 * Contract for one print job that prints, or renders as text, from a shared context.
 */
namespace Zennenex.POS.PrintController.Strategies
{
	public interface IPrintStrategy
	{
        bool Print();
        string GetPrintString();
        IPrintControllerContext Context { get; }
    }
}

/*
 * Declares scale operations: a weight-change event carrying a ScaleResult, plus connection cancel,
 * unsubscribe, reset and zeroing.
 */
using System;
using Zennenex.POS.Model;
using Zennenex.POS.Model.Scale;

namespace Zennenex.POS.Business.Interfaces
{
	public interface IScaleService
	{
		event Action<ScaleResult> EventRequestToWeightChanged;
		void CancelConnection();
		void Unsubscribe();
        void Reset();
        void SetZero();
	}
}

/*
 * Seven model types that add nothing to EntityBase. Each kind of Id-and-Name record gets its own
 * type, so different kinds cannot be mixed up in typed fields.
 */
namespace Garnono.Common.Models
{
    public class FloatingAccount : EntityBase 
    {

    }

    public class SalesAccount : EntityBase
    { 
    }

    public class SalesFloatingAccount : EntityBase 
    {
    }

    public class CostCenterFloatingAccount : EntityBase 
    {

    }

    public class RevenueFloatingAccount : EntityBase 
    {

    }

    public class RevenueAccount : EntityBase
    {

    }

    public class SalesCenter : EntityBase
    {

    }
}

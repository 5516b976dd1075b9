/*
 * A named pager with a description and a nullable active flag. Its FACTURE collection starts empty
 * on a new instance.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity;

public class Pager
{
    public Pager()
    {
        FACTURE = new HashSet<FACTURE>();
    }

    public int Pager_ID { get; set; }

    public string Pager_NAME_VC { get; set; }

    public string Pager_DESCRIPTION_VC { get; set; }

    public bool? Pager_ACTIVE_BL { get; set; }

    public virtual ICollection<FACTURE> FACTURE { get; set; }
}

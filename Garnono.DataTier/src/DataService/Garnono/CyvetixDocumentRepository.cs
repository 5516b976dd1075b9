/*
 * Creates a document header through SetDocumetInCyvetix and returns the integer that the procedure
 * puts in the first cell of its first result row.
 */
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using Garnono.DataTier.DataService.ExcetuteProcedure;
using System;
using System.Collections.Generic;

namespace Garnono.DataTier.DataService.Garnono
{
    public  class CyvetixDocumentRepository:ICyvetixDocumentRepository
    {
        ExceuteProcedure prodecureHandler;
        public CyvetixDocumentRepository()
        {
            prodecureHandler = new ExceuteProcedure();
        }
        public int InsertDocument(CyvetixDocument cyvetixDocument)
        {
            
                Dictionary<string,object> p = new Dictionary<string, object>();
                p.Add("@FPID", cyvetixDocument.Fpid);
                // This is sent as @TDesc with a string value, so a null description becomes an
                // empty string.
                p.Add("@TDescText", cyvetixDocument.Description);
               
                // int.Parse reads the first cell's text. A NULL cell gives empty text, and that
                // empty text or any non-integer text makes int.Parse throw a FormatException.
                var res = prodecureHandler.Execute("SetDocumetInCyvetix", p);

                // A failed call throws from Execute; no returned id ends up in this exception.
                if (res != null && res.Rows.Count > 0)
                    return int.Parse(res.Rows[0][0].ToString());
                else
                    throw new Exception("نمیتواند سند را درج کند");

            
       }
    }
}

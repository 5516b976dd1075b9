/*
 * Passes document inserts, document-detail inserts and facture-sync calls straight to three
 * injected repositories and returns each repository's result unchanged. It adds no checks, state
 * or ordering of its own.
 */
using Garnono.Core.Models;
using Garnono.Core.Interfaces;

namespace Garnono.Business
{
    public class CyvetixDocumentAndDocumetDetailsService : ICyvetixDocumetAndDocumetDetailService
    {
        private ICyvetixDocumentRepository _cyvetixDocumentRepository;
        private ICyvetixDocumetDetailRepository _cyvetixDocumetDetailRepository;
        private IFactureSetSyncRepository _factureSetSyncRepository;
        public CyvetixDocumentAndDocumetDetailsService(ICyvetixDocumentRepository cyvetixDocumentRepository,
          ICyvetixDocumetDetailRepository cyvetixDocumetDetailRepository,IFactureSetSyncRepository factureSetSyncRepository)
        {
            _cyvetixDocumentRepository = cyvetixDocumentRepository;
            _cyvetixDocumetDetailRepository = cyvetixDocumetDetailRepository;
            _factureSetSyncRepository = factureSetSyncRepository;
        }

        public int InsertDocument(CyvetixDocument cyvetixDocument)
        {
            return _cyvetixDocumentRepository.InsertDocument(cyvetixDocument);
        }

        /// <summary>
        /// The transId is forwarded with the detail as given. This class does not tie it to the
        /// value returned by InsertDocument, so callers must supply it themselves.
        /// </summary>
        public bool InsertDocumetDetail(CyvetixDocumentDetail cyvetixDocumentDetail, int transId)
        {
            return _cyvetixDocumetDetailRepository.InsertDocumetDetail(cyvetixDocumentDetail, transId);
        }

        /// <summary>
        /// Forwards the id to the repository's SetSyncFacture and returns its bool as is.
        /// </summary>
        public bool SetFactureSync(int id)
        {
            return _factureSetSyncRepository.SetSyncFacture(id);
        }


    }
}

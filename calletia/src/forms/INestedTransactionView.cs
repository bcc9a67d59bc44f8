/*
 * Contract for a view nested in a transaction screen that receives a result transaction and a
 * details transaction.
 */
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;

namespace calletia.forms {
    /// <summary>
    /// The same E and G must appear in both transactions, in swapped order for the details one,
    /// with G constrained to BrarivanArticle.
    /// </summary>
    public interface INestedTransactionView<E, F, G>  where E : SelectableDataBean where F : BrarivanDataBeanIf where G : BrarivanArticle {
        void SetBaseTransaction(WST4WGRDetailsTransaction<E, F, G> _resultTransaction,
            WST7ViewDetails2Transaction<G, E> _detailsTransaction);
    }
}

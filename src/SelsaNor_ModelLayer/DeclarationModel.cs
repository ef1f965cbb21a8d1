/*
 * Holds four related values whose types the caller picks, so one shape can carry differently typed
 * declaration data.
 */
namespace SelsaNor_ModelLayer
{
    public class DeclarationModel<T1, T2, T3, T4>
    {
        public T1 DeclarationID { get; set; }
        public T2 Declaration { get; set; }
        public T3 DeclarationDetail { get; set; }
        public T4 IsChecked { get; set; }

        /// <summary>
        /// As the only constructor, it removes the default one, so callers must pass all four
        /// values.
        /// </summary>
        public DeclarationModel(T1 declarationID, T2 declaration, T3 declarationDetail, T4 isChecked)
        {
            DeclarationID = declarationID;
            Declaration = declaration;
            DeclarationDetail = declarationDetail;
            IsChecked = isChecked;
        }
    }
}

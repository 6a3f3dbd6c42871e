namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Seletor da origem e da classe da página de captura. A escolha do usuário move o item atual da
    /// BindingSource ligada, que a página acompanha; o LookUpEdit já faz isso.
    /// </summary>
    public class LookUpEditEx : LookUpEdit
    {
    }
}

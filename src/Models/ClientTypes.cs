namespace Melretix.Models
{
    /// <summary>
    /// The kinds of client that Client_Info.Client_Type names: a credit client sells without a
    /// balance check.
    /// </summary>
    public enum ClientTypes
    {
        Prepaid,
        Credit
    }
}

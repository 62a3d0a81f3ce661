namespace ServiceDesktop.AccountManagement
{
    /// <summary>
    /// What UURegisterForm is opened for.
    /// </summary>
    public enum RegisterOrEdit
    {
        Register,
        Edit
    }

    /// <summary>
    /// Shows a check's message on the form's thread.
    /// </summary>
    public delegate void SetMesage(object message);
}

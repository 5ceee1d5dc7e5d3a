namespace CCWin
{
    public delegate void CbGeneric<T>(T obj);
}

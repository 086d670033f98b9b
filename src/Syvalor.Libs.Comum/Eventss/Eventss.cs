namespace Syvalor.Libs.Comum.Eventss
{
    //SEM PARAMETRO
    public delegate void SyvalorEventHandler();

    //COM UM PARAMETRO
    public delegate void SyvalorEventHandler<T>(T param);

    //COM DOIS PARAMETROS
    public delegate void SyvalorEventHandler<S, T>(S sender, T param);
}

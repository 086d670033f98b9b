/*
 * A two-state status in which PENDENTE is 0, so an unset value reads as pending.
 */
namespace Syvalor.Libs.Comum.Util
{
    public enum ConcentradorStatus
    {
        PENDENTE = 0,
        ENVIADO = 1
    }
}

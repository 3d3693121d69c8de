/*
 * Config records keyed by Id, or by Id and Id2, that load from a byte buffer at a by-reference
 * offset.
 */
namespace Hotfix.Config
{
    public interface IConfig
    {
        int Id { get; set; }

        void Init(byte[] data, ref int position);
    }

    public interface IConfig2
    {
        int Id { get; set; }

        int Id2 { get; set; }

        void Init(byte[] data, ref int position);
    }
}

// Stand-in for the Photon client: no network; the host sets the round-trip time it measured.
namespace Photon.Pun {
    public static class PhotonNetwork {
        public static int RoundTripTime;
        public static int GetPing() => RoundTripTime;
    }
}

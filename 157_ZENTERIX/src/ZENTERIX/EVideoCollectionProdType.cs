/*
 * Five collection product codes, 1 to 5, with REMAIN and ALL listed after the per-video kinds; 0
 * has no member.
 */
namespace ZENTERIX {
    public enum EVideoCollectionProdType {
        E_VIDEO_COLLECTION_AUTO_PAY_VID = 1,
        E_VIDEO_COLLECTION_SINGLE_VID = 2,
        E_VIDEO_COLLECTION_MULTI_VID = 3,
        E_VIDEO_COLLECTION_REMAIN = 4,
        E_VIDEO_COLLECTION_ALL = 5
    }
}

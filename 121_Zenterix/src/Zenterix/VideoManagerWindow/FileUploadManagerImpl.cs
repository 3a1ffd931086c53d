/*
 * Lazily creates one FileUploadManager on the first Instance call and returns that same object on
 * later calls. The constructor of this class does nothing.
 */
using Zenterix.VideoManagerWindow.Model; 

namespace Zenterix.VideoManagerWindow
{
	class FileUploadManagerImpl
	{
        private static FileUploadManager _instance;

        public static FileUploadManager Instance()
        {
            if (_instance == null)
            {
                _instance = new FileUploadManager();
            }
            return _instance;
        }

		public FileUploadManagerImpl()
		{
		}
	}
}

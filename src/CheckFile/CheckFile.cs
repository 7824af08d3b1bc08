using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace CheckFile
{
/// <summary>
/// Looks for a file whose path contains ExtraAdsFileName in /sdcard, or one directory level under
/// /storage. The result is computed once per process.
/// </summary>
public class CheckFile
{
	// The patch to file directory
	public const string ADV_FILE_FOLDER = "/sdcard";
	public const string STORAGE_FOLDER = "/storage";

	// The file name
	public static string ExtraAdsFileName = "test123";

    //Saves a flag to determine if we should check the file

    private static bool _tryToGetAdsFile = false;
    
    private static bool _adsFileExist = false;

	public static bool AdsFileExist
	{
		get
		{
			if (!_tryToGetAdsFile)
			{
				// The flag is set before the search, so later reads return the cached result even
				// if the search returned early or found nothing.
				_tryToGetAdsFile = true;

				//Check if the directory exist
				if (Directory.Exists(ADV_FILE_FOLDER))
				{
					try
					{
						//Looks for the specific file we are interested in
						var fileList = Directory.GetFiles(ADV_FILE_FOLDER);
						foreach (string file in fileList)
						{
							//If the file is one we want to test for set the flag
							if (file.Contains(CheckFile.ExtraAdsFileName))
							{
								_adsFileExist = true;
								return _adsFileExist;
							}
						}
					}
					catch (System.UnauthorizedAccessException e)
					{
						System.Console.WriteLine(e);
					}
				}


                //Check if the directory exist
                if (Directory.Exists(STORAGE_FOLDER))
                {

                    //Looks for the files in the Main Directory
                    string[] dirList = Directory.GetDirectories(STORAGE_FOLDER);
                    foreach (string directory in dirList)
                    {
                        // Some storage subdirectories can't be listed. Those are logged and
                        // skipped so the search goes on with the next directory.
                        try
                        {
                            var fileList = Directory.GetFiles(directory);
                            foreach (string file in fileList)
                            {
                                //If the file is one we want to test for set the flag
                                if (file.Contains(CheckFile.ExtraAdsFileName))
                                {
                                    _adsFileExist = true;
                                    return _adsFileExist;
                                }
                            }



                        }
                        catch (System.UnauthorizedAccessException e)
                        {
                            System.Console.WriteLine(e);
                        }
                    }
                }

            }

            //Returns the flag saying we found the file
            return _adsFileExist;
		}
	}
}
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A delegate that determines how cloud save data should
    /// * be encrypted before uploading to the server or
    /// * be decrypted after downloading from the server.
    ///
    /// This delegate should be implemented properly by the game and
    /// based on the parameter encrypt (which will be true or false)
    /// do the needful.  This allows all gaming data to be encrypted/
    /// decrypted by the app on behalf of the users.
    ///
    /// Some scenarios involving conflicts before encryption
    /// * local cloud save data (plaintext) conflicts
    ///   with server data (ciphertext). In such cases the server data
    ///   which is a byte array needs to be decrypted and returned
    ///   back to the server. The plugin does a 2-way comparison
    ///   by comparing hashes of the local and server data.
    /// 
    /// * local cloud data (ciphertext) conflicts with server data
    ///   (ciphertext) in which case both buffers need to be decrypted
    ///   to their plaintext forms and the result should be encrypted
    ///   again to form a new ciphertext that should be used by the
    ///   plugin to upload to the server data.
    /// </summary>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}

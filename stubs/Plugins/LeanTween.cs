public class LeanTween {}

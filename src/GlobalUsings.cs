global using cs;
